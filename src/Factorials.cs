namespace Logger
{
	using System;
	using System.Threading;

	public class Factorials{
		public LogIt myLogger;
		public Factorials(LogIt objLogger){
			myLogger = objLogger;
		}
		public void GenerateFactorials(){
			UInt64 ul64Count = 1;

			// The loop ends only when the close handler's Interrupt surfaces as
			// ThreadInterruptedException, at the sleep or while waiting on the logger lock.
			try{
				while(true){
					myLogger.LogMessage("Factorial("+ul64Count.ToString()+") = "+Factorial(ul64Count).ToString());

					// Counts 1 through 20, then restarts at 1: 20! is the largest factorial a UInt64 holds.
					if(ul64Count >= 20)
						ul64Count = 1;

					else
						ul64Count++;

					// I sleep the thread immediately to be nice
					Thread.Sleep(0);
				}
			}
			
			catch(ThreadInterruptedException){
				// Do nothing, just exit
			}
		}	
		/// <summary>
		/// Recursion depth equals iNum, so at most 20 here; 0 returns 1.
		/// </summary>
		public UInt64 Factorial(UInt64 iNum){
			if(iNum == 0){
				return(1);
			}

			else{
				return(iNum*Factorial(iNum-1));
			}
		}		
	}
}
