// Replacement for the UniWeb HTTP client, over HttpClient: only the members the game's scripts use.
// A coroutine that yields Send() resumes once the answer (or the failure) is in.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

namespace HTTP
{
	public class Headers
	{
		public readonly Dictionary<string, string> values = new Dictionary<string, string>();

		public void Set(string name, string value)
		{
			values[name] = value;
		}
	}

	public class Response
	{
		public int status;
		public string Text;
	}

	public class Request
	{
		private static readonly HttpClient client = new HttpClient();
		private readonly string method;
		private readonly string uri;
		public Headers headers = new Headers();
		public Response response;
		public Exception exception;

		public Request(string method, string uri)
		{
			this.method = method;
			this.uri = uri;
		}

		public CustomYieldInstruction Send()
		{
			return new Sending(Task.Run(async () =>
			{
				try
				{
					HttpRequestMessage message = new HttpRequestMessage(new HttpMethod(method), uri);
					foreach (KeyValuePair<string, string> header in headers.values)
					{
						message.Headers.TryAddWithoutValidation(header.Key, header.Value);
					}
					HttpResponseMessage answer = await client.SendAsync(message);
					response = new Response { status = (int)answer.StatusCode, Text = await answer.Content.ReadAsStringAsync() };
				}
				catch (Exception e)
				{
					exception = e;
				}
			}));
		}

		private class Sending : CustomYieldInstruction
		{
			private readonly Task task;

			public Sending(Task task)
			{
				this.task = task;
			}

			public override bool keepWaiting
			{
				get
				{
					task.Wait();
					return false;
				}
			}
		}
	}
}
