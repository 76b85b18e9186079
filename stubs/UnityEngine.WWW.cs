// Stand-in for Unity's WWW (not the real one): a real HTTP GET with .NET's HttpClient, run in the background; a coroutine that yields it waits until the answer or the failure comes.
using System;
using System.Net.Http;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		// The requests of this run of the game; frames run faster than real time, so the host waits while one is unanswered.
		static List<WWW> requests = new List<WWW>();

		public static bool pending
		{
			get
			{
				requests.RemoveAll(request => request.done);
				return requests.Count > 0;
			}
		}

		public string url;
		volatile bool done;
		string body = "";
		string failure;

		public WWW(string url)
		{
			this.url = url;
			requests.Add(this);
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
		}

		// Null on success; the failure message otherwise.
		public string error { get { return done ? failure : null; } }

		public string text { get { return done ? body : ""; } }

		public override bool keepWaiting { get { return !done; } }
	}
}
