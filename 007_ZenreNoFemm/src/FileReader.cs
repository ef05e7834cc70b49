using System;
using System.IO;

namespace ZenreNo.Femm
{
	internal class FileReader : IDisposable
	{
		private StreamReader sr;

		private string currentLine;

		private string currentKey;

		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing && sr != null)
			{
				sr.Dispose();
				sr = null;
			}
		}

		internal void OpenFile(string filename)
		{
			sr = new StreamReader(filename);
		}

		internal void CloseFile()
		{
			sr.Dispose();
			sr = null;
		}

		internal void GetNextLine()
		{
			string text = sr.ReadLine();
			currentLine = text.Trim();
			if (currentLine.StartsWith("*"))
			{
				GetNextLine();
			}
			else if (currentLine.StartsWith("#"))
			{
				int num = currentLine.IndexOf('{');
				if (num > 0)
				{
					currentKey = currentLine.Substring(0, num).Trim();
				}
				else
				{
					currentKey = currentLine;
				}
			}
		}

		internal string CurrentLine()
		{
			return currentLine;
		}

		internal string CurrentKey()
		{
			return currentKey;
		}

		internal int GetNumAttribute()
		{
			AttributeReader attributeReader = new AttributeReader(currentLine);
			return attributeReader.GetIntValueByKey("Num");
		}

		internal int GetVersionAttribute()
		{
			AttributeReader attributeReader = new AttributeReader(currentLine);
			return attributeReader.GetIntValueByKey("Version");
		}
	}
}
