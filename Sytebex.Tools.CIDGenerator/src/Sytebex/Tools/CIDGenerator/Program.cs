/*
 * Appends each run to CIDGenerator.log in the temp folder, then writes the CID and then the usage
 * start date, sharing one log writer.
 */
using System;
using System.IO;

namespace Sytebex.Tools.CIDGenerator
{
	class Program
	{
		static void Main(String[] args)
		{
			StreamWriter logFile = new StreamWriter(new FileStream(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "CIDGenerator.log"), System.IO.FileMode.Append));
            logFile.WriteLine("========================================================================");
			CIDGenerator cid = new CIDGenerator(logFile);
			cid.writeCIDToRegistry();
			cid.writeUsageStartToRegistry();
			// Closing flushes the buffered log lines into the file.
			logFile.Close();
		}
	}

}
