using System;
using System.Text;

namespace Talritra.Storage
{
	/// <summary>
	/// Writes journal lines, one file a day, into a folder; a failed write is dropped so that
	/// logging never breaks the caller.
	/// </summary>
	public class Journal : Interfaces.ILogger
	{
		private readonly object sync = new object();
		private readonly string path;

		public Journal(string path)
		{
			this.path = path;
		}

		public string FileName
		{
			get { return Factory.Path.Combine(path, $"{DateTime.Now:yyyy-MM-dd}.log"); }
		}

		public void Log(string message)
		{
			Log(new[] { message });
		}

		public void Log(string[] messages)
		{
			lock (sync)
			{
				try
				{
					Folder.Create(path);
					string time = DateTime.Now.ToString("HH:mm:ss.fff");
					foreach (string message in messages)
					{
						System.IO.File.AppendAllText(FileName, $"{time} {message}{System.Environment.NewLine}");
					}
				}
				catch { }
			}
		}

		public void Log(System.Exception exception)
		{
			Log(exception?.ToString());
		}

		public void Log(string message, System.Exception exception)
		{
			Log(new[] { message, exception?.ToString() });
		}

		public void Log(byte[] data, Encoding encoding)
		{
			Log(encoding.GetString(data));
		}
	}
}
