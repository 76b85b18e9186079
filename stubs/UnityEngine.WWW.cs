// Stand-in for Unity's WWW (not the real one): a real HTTP GET with .NET's HttpClient, run in the background; a coroutine that yields it waits until the answer or the failure comes.
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		// Requests not answered yet: frames run faster than real time, so the host can wait on this.
		public static int pending;

		public string url;
		volatile bool done;
		string body = "";
		string failure;

		public WWW(string url)
		{
			this.url = url;
			Interlocked.Increment(ref pending);
			Task.Run(() => fetch());
		}

		async Task fetch()
		{
			try
			{
				using (HttpResponseMessage response = await client.GetAsync(url))
				{
					string content = await response.Content.ReadAsStringAsync();
					if (response.IsSuccessStatusCode)
					{
						body = content;
					}
					else
					{
						failure = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
			}
			catch (Exception e)
			{
				failure = e.Message;
			}
			done = true;
			Interlocked.Decrement(ref pending);
		}

		// Null on success; the failure message otherwise.
		public string error { get { return done ? failure : null; } }

		public string text { get { return done ? body : ""; } }

		public override bool keepWaiting { get { return !done; } }
	}
}
