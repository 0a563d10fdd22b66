namespace Logger.Tests{
	using System;
	using System.IO;
	using System.Linq;
	using System.Threading;
	using System.Windows.Forms;
	using Xunit;

	/// <summary>
	/// All tests share Log.txt in the working directory, so they stay in this one class and run one
	/// after another. While a worker runs I only look at the file's length: a reader's handle can
	/// make the worker's own FileStream fail.
	/// </summary>
	public class LoggerTests{
		private static long LogLength(){
			FileInfo objInfo = new FileInfo("Log.txt");
			return(objInfo.Exists ? objInfo.Length : 0);
		}

		private static void WaitForLength(long lBytes){
			DateTime dtGiveUp = DateTime.Now.AddSeconds(30);

			while(LogLength() < lBytes){
				Assert.True(DateTime.Now < dtGiveUp, "Log.txt did not reach "+lBytes+" bytes");
				Thread.Sleep(10);
			}
		}

		/// <summary>
		/// Starts a worker as the window does, stops it as the window's close does once the log
		/// holds the expected lines, and returns the log's first lines.
		/// </summary>
		private static string[] RunWorker(ThreadStart tsEntryPoint, string[] strExpected){
			if(File.Exists("Log.txt"))
				File.Delete("Log.txt");

			Thread objThread = new Thread(tsEntryPoint);
			objThread.Priority = ThreadPriority.BelowNormal;
			objThread.IsBackground = true;
			objThread.Start();

			WaitForLength(strExpected.Sum(s => s.Length+2));
			objThread.Interrupt();
			objThread.Join();

			return(File.ReadAllLines("Log.txt").Take(strExpected.Length).ToArray());
		}

		[Fact]
		public void WindowRunsBothWorkersAndStopsThemOnClose(){
			File.WriteAllText("Log.txt","stale\r\n");

			MainWindow objWindow = new MainWindow();
			objWindow.Show();
			Assert.False(File.Exists("Log.txt"));

			Button btnPrimes = (Button)objWindow.Controls.Find("btnStartPrimesThread",false).Single();
			Button btnFactorials = (Button)objWindow.Controls.Find("btnStartFactorialsThread",false).Single();
			btnPrimes.PerformClick();
			btnFactorials.PerformClick();
			Assert.False(btnPrimes.Enabled);
			Assert.False(btnFactorials.Enabled);

			// A second click on a disabled button must not start a second primes worker
			btnPrimes.PerformClick();

			WaitForLength(200000);
			objWindow.Close();

			long lLength = LogLength();
			Thread.Sleep(200);
			Assert.Equal(lLength,LogLength());

			string[] strLines = File.ReadAllLines("Log.txt");
			Assert.All(strLines, s => Assert.Matches(@"^(Prime Number Found: \d+|Factorial\(\d+\) = \d+)$",s));
			Assert.Contains(strLines, s => s.StartsWith("Factorial("));
			Assert.Single(strLines, "Prime Number Found: 2");
		}

		[Fact]
		public void ClosingWithoutWorkersWritesNoLog(){
			MainWindow objWindow = new MainWindow();
			objWindow.Show();
			objWindow.Close();

			Assert.False(File.Exists("Log.txt"));
		}

		[Fact]
		public void PrimesWorkerLogsThePrimesInOrder(){
			string[] strExpected = new[]{2,3,5,7,11,13,17,19,23,29}.Select(i => "Prime Number Found: "+i).ToArray();

			Assert.Equal(strExpected,RunWorker(new Primes(new LogIt()).GeneratePrimes,strExpected));
		}

		[Fact]
		public void FactorialsWorkerCountsToTwentyThenRestarts(){
			Factorials objFactorials = new Factorials(new LogIt());
			string[] strExpected = new string[21];
			UInt64 ul64Product = 1;

			for(UInt64 n = 1;n <= 20;n++){
				ul64Product *= n;
				strExpected[n-1] = "Factorial("+n+") = "+ul64Product;
			}
			strExpected[20] = "Factorial(1) = 1";

			Assert.Equal("Factorial(20) = 2432902008176640000",strExpected[19]);
			Assert.Equal(strExpected,RunWorker(objFactorials.GenerateFactorials,strExpected));
			Assert.Equal(1UL,objFactorials.Factorial(0));
		}
	}
}
