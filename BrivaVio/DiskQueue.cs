using System;
using System.IO;

namespace BrivaVio
{

	/// <summary>
	/// DiskQueue is a basic FIFO Queue, where the queue elements
	/// are stored on disk rather than in memory.  It is intentionally
	/// basic, and designed specifically for this application.  It
	/// is NOT thread-safe, and any access attempts have to be synchronized
	/// externally.
	/// 
	/// Also Note: This class is internal and not expected to be used
	/// outside of the Crawler namespace.  It is designed for a specific
	/// purpose and many important checks and validations are not done, 
	/// because it is expected that the controlling class has already done so.
	/// </summary>
	
	internal class DiskQueue
	{
		//the filename is a temporary filename.
		private string filename = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() );
		//the nextRecord is 'peeked' into, and is kept in memory.
		private WebLink nextRecord = null;
		private StreamWriter queueWriter = null;
		private StreamReader queueReader = null;
		//there isn't a easy and precise way to determine # of lines in a file,
		//so we keep a tally to see how many items are in the queue.
		private int count = 0;

		public DiskQueue()
		{
			// Both streams share one temporary file, so FileShare.ReadWrite on each is needed for
			// the second open to succeed.
			queueWriter = new StreamWriter( File.Open(filename, FileMode.Create, FileAccess.Write, FileShare.ReadWrite) );
			queueReader = new StreamReader( File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite) );
		}
		
		public void Enqueue( WebLink wl)
		{
			lock(this)
			{
				// The head item stays in memory for Peek, so only later items are written as lines
				// to the file.
				if (nextRecord == null)
					nextRecord = wl;
				else
					queueWriter.WriteLine( wl.ToString() );

				count++;
			}
		}

		public WebLink Peek()
		{
			WebLink retVal;
			lock(this)
				retVal = nextRecord;
			return retVal;
		}

		public int Count { get{ return count; } }

		public WebLink Dequeue()
		{
			WebLink retVal;
			lock(this)
			{
				// Buffered writes must reach the file before the reader can see them.
				queueWriter.Flush();

				retVal = nextRecord;
				string line = queueReader.ReadLine();
				// When the file has no more lines, the head becomes null, which makes the next
				// Enqueue keep its item in memory again.
				if (line != null)
					nextRecord = WebLink.FromString(line);
				else
					nextRecord = null;
				// Count is decremented even when the queue was empty, so it can go negative.
				count--;
			}

			return retVal;
		}


		/// <summary>
		/// Each step has its own try so that a failed close still lets the temporary file be
		/// deleted.
		/// </summary>
		~DiskQueue()
		{
			try
			{
				queueWriter.Flush();
				queueWriter.Close();
			}
			catch(Exception) {}

			try
			{
				queueReader.Close();
			}
			catch(Exception) { }
			
			try
			{
				File.Delete(filename);
			}
			catch(Exception) { }
		}
	}
}
