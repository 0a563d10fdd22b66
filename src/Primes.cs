namespace Logger
{
	using System;
	using System.Threading;

	/// <summary>
	/// See comments in Factorials.cs before reading this
	/// </summary>
	public class Primes{
		public LogIt myLogger;
		public Primes(LogIt objLogger){
			myLogger = objLogger;
		}
		/// <summary>
		/// Tests every integer from 2 upward and logs the primes, until it is interrupted the same
		/// way as the factorials worker.
		/// </summary>
		public void GeneratePrimes(){
			Int64 i64Count = 2;

			try{
				while(true){
					// Log the message
					if(IsPrime(i64Count))
						myLogger.LogMessage("Prime Number Found: "+i64Count.ToString());

					// Increment the count, looping around to 2 near the top of the Int64 range
					if(i64Count >= 9000000000000000000)
						i64Count = 2;

					else
						i64Count++;

					// I sleep the thread immediately to be nice
					Thread.Sleep(0);
				}
			}
			
			catch(ThreadInterruptedException){
				// Do nothing, just exit
			}
		}
		
		private bool IsPrime(Int64 iNum){
			// It stays true unless a divisor is found.
			bool bIsPrime = true;

			// Get around the DivideByZero exception
			if(iNum < 2)
				return(false);

			else if((iNum == 2)|(iNum == 3))
				return(true);

			else{
				// Trial division up to half the number. For 9, the candidates are 2 to 4, and 3
				// ends the search.
				for(int iCount = 2;iCount <= (int)(iNum/2);iCount++)
					if((iNum % iCount) == 0){
						bIsPrime = false;
						break;
					}

				return(bIsPrime);
			}
		}
	}
}
