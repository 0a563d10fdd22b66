namespace Logger{
	using System.IO;
	using System.Threading;

	public class LogIt{
		private object	myLock = new object();
	
		public LogIt(){
			// Do nothing
		}
		/// <summary>
		/// Serializes appends from both workers so lines never interleave; the file is reopened and
		/// closed for every message.
		/// </summary>
		public void LogMessage(string strMessage){
			FileStream objFileStream;

			// Acquire my lock object - no other thread can execute in this
			// block until the lock object is released with a Monitor.Exit()
			Monitor.Enter(myLock);	

			// Append creates Log.txt if it is missing. ASCII gives one byte per character, so
			// Length+2 is the exact byte count including CRLF.
			objFileStream = new FileStream("Log.txt",FileMode.Append);

			// Encode characters explicitly for this example
			objFileStream.Write(System.Text.Encoding.ASCII.GetBytes(strMessage+"\r\n"),0,strMessage.Length+2);

			objFileStream.Close();
			
			// Release the lock
			Monitor.Exit(myLock);		
		}
	}
}
