namespace Logger {
	using System;
	using System.Drawing;
	using System.Threading;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.IO;

	public class MainWindow : System.Windows.Forms.Form{
		private System.Windows.Forms.Button btnStartPrimesThread;
		private System.Windows.Forms.Button btnStartFactorialsThread;
	
		private ThreadStart	ts_PrimesThreadEntryPoint;
		private Thread		t_PrimesThread;

		private ThreadStart	ts_FactorialsThreadEntryPoint;
		private Thread		t_FactorialsThread;
	
		private Primes		objPrimes;
		private Factorials	objFactorials;

		private LogIt myLogger;
		private System.ComponentModel.Container components = null;

		public MainWindow(){
			InitializeComponent();
		}

		protected override void Dispose(bool disposing){
			if(disposing){
				if(components != null){
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#region Windows Forms Designer generated code

		// NOTE: The following procedure is required by the Windows Forms 
		// designer. It can be modified using the Windows Forms designer.  
		// Do not modify it using the code editor.
		private void InitializeComponent(){
			this.btnStartPrimesThread = new System.Windows.Forms.Button();
			this.btnStartFactorialsThread = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnStartPrimesThread
			// 
			this.btnStartPrimesThread.Location = new System.Drawing.Point(16, 24);
			this.btnStartPrimesThread.Name = "btnStartPrimesThread";
			this.btnStartPrimesThread.Size = new System.Drawing.Size(264, 23);
			this.btnStartPrimesThread.TabIndex = 0;
			this.btnStartPrimesThread.Text = "Start Primes Worker Thread";
			this.btnStartPrimesThread.Click += new System.EventHandler(this.btnStartPrimesThread_Click);
			// 
			// btnStartFactorialsThread
			// 
			this.btnStartFactorialsThread.Location = new System.Drawing.Point(16, 72);
			this.btnStartFactorialsThread.Name = "btnStartFactorialsThread";
			this.btnStartFactorialsThread.Size = new System.Drawing.Size(264, 23);
			this.btnStartFactorialsThread.TabIndex = 1;
			this.btnStartFactorialsThread.Text = "Start Factorials Worker Thread";
			this.btnStartFactorialsThread.Click += new System.EventHandler(this.btnStartFactorialsThread_Click);
			// 
			// MainWindow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(304, 119);
			this.Controls.Add(this.btnStartFactorialsThread);
			this.Controls.Add(this.btnStartPrimesThread);
			this.Name = "MainWindow";
			this.Text = "Threaded Logger Example";
			this.Load += new System.EventHandler(this.MainWindow_Load);
			this.Closed += new System.EventHandler(this.MainWindow_Close);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Windows Forms requires a single-threaded apartment on the UI thread.
		/// </summary>
		[STAThread]
		static void Main(){
			Application.Run(new MainWindow());
		}

		/// <summary>
		/// Load runs before either button can be clicked, so the logger exists before any worker is
		/// created. Deleting the file starts each run with an empty log.
		/// </summary>
		private void MainWindow_Load(object sender, System.EventArgs e){
			if(File.Exists("Log.txt"))
				File.Delete("Log.txt");

			// Initialize the LogIt class
			myLogger = new LogIt();
		}

		/// <summary>
		/// Each worker is interrupted and then joined in turn. A worker that was never started is
		/// skipped because its field stays null.
		/// </summary>
		private void MainWindow_Close(object sender, System.EventArgs e){
			// Try to terminate the Prime thread gracefully
			if(t_PrimesThread != null){
				// Interrupt the thread regardless of where it is
				t_PrimesThread.Interrupt();
			
				// Wait until the interrupted thread terminates before exit
				t_PrimesThread.Join();
			}

			// Try to terminate the Factorial thread gracefully
			if(t_FactorialsThread != null){
				// Interrupt the thread regardless of where it is
				t_FactorialsThread.Interrupt();
			
				// Wait until the interrupted thread terminates before exit
				t_FactorialsThread.Join();
			}
		}
		
		/// <summary>
		/// Disabling the button stops a second primes worker from replacing t_PrimesThread, which
		/// would leave the first one unjoined at close.
		/// </summary>
		private void btnStartPrimesThread_Click(object sender, System.EventArgs e){
			// Turn off the button
			btnStartPrimesThread.Enabled = false;

			// Instantiate a Primes object
			objPrimes = new Primes(myLogger);

			// Get the delegate
			ts_PrimesThreadEntryPoint = new ThreadStart(objPrimes.GeneratePrimes);

			// Instantiate the thread
			t_PrimesThread = new Thread(ts_PrimesThreadEntryPoint);	

			// Give the thread a name
			t_PrimesThread.Name = "Prime Number Generator Thread";

			// Set to below normal priority since this is a thread which is not
			// important
			t_PrimesThread.Priority = ThreadPriority.BelowNormal;
			
			// A background thread does not keep the process alive if the window exits without
			// reaching the join.
			t_PrimesThread.IsBackground = true;

			// Go for it
			t_PrimesThread.Start();
		}

		/// <summary>
		/// Same sequence as the primes button, for the factorials worker.
		/// </summary>
		private void btnStartFactorialsThread_Click(object sender, System.EventArgs e){
			// Turn off the button
			btnStartFactorialsThread.Enabled = false;
			
			// Instantiate a Factorials object
			objFactorials = new Factorials(myLogger);

			// Get the delegate
			ts_FactorialsThreadEntryPoint = new ThreadStart(objFactorials.GenerateFactorials);

			// Instantiate the thread
			t_FactorialsThread = new Thread(ts_FactorialsThreadEntryPoint);	

			// Give the thread a name
			t_FactorialsThread.Name = "Factorials Generator Thread";

			// Set to below normal priority since this is a thread which is not
			// important
			t_FactorialsThread.Priority = ThreadPriority.BelowNormal;

			t_FactorialsThread.IsBackground = true;

			// Go for it
			t_FactorialsThread.Start();
		}	
	}
}
