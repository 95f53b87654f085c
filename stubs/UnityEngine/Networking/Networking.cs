// Stand-in for UnityEngine.Networking.UnityWebRequest (UnityEngine is not to be had here): a GET
// that reads a file URL from the disk and any other URL through HttpClient, done when sent.
using System;
using System.IO;
using System.Net.Http;

namespace UnityEngine.Networking
{
	public class DownloadHandler
	{
		public string text { get; internal set; }
	}

	public class UnityWebRequest : IDisposable
	{
		private readonly string _url;

		private UnityWebRequest(string url)
		{
			_url = url;
		}

		public DownloadHandler downloadHandler { get; } = new DownloadHandler();
		public bool isDone { get; private set; }

		public static UnityWebRequest Get(string url)
		{
			return new UnityWebRequest(url);
		}

		public void SendWebRequest()
		{
			Uri uri = new Uri(_url);
			if (uri.IsFile)
			{
				downloadHandler.text = File.ReadAllText(uri.LocalPath);
			}
			else
			{
				using (HttpClient client = new HttpClient())
				{
					downloadHandler.text = client.GetStringAsync(uri).Result;
				}
			}
			isDone = true;
		}

		public void Dispose()
		{
		}
	}
}
