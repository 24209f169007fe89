// Stand-in for the Unity Ads plugin's HTTP layer (request, response, retrying sender) that src's
// HTTPManager drives; a small working replacement over HttpClient.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Advertisements.HTTPLayer
{
	internal class HTTPRequest
	{
		public string method;
		public string url;
	}

	internal class HTTPResponse
	{
		public string url;
		public byte[] data;
		public bool error;
		public string errorMsg;
	}

	internal class RetryRequest
	{
		static readonly HttpClient client = new HttpClient();
		int[] delays;
		int maxDelay;
		HTTPRequest request;

		public RetryRequest(int[] delays, int maxDelay, HTTPRequest request)
		{
			this.delays = delays;
			this.maxDelay = maxDelay;
			this.request = request;
		}

		/// <summary>
		/// Sends on a background thread; after a failure (no answer or a non-2xx status) waits the
		/// next delay in seconds, capped by maxDelay, and sends again. The callback gets the first
		/// success or the last failure, on that background thread.
		/// </summary>
		public void execute(Action<HTTPResponse> callback)
		{
			Task.Run(async () =>
			{
				HTTPResponse response = await send();
				for (int i = 0; response.error && i < delays.Length; i++)
				{
					await Task.Delay(TimeSpan.FromSeconds(Math.Min(delays[i], maxDelay)));
					response = await send();
				}
				callback(response);
			});
		}

		async Task<HTTPResponse> send()
		{
			HTTPResponse response = new HTTPResponse();
			response.url = request.url;
			try
			{
				using (HttpResponseMessage answer = await client.SendAsync(new HttpRequestMessage(new HttpMethod(request.method), request.url)))
				{
					response.data = await answer.Content.ReadAsByteArrayAsync();
					response.error = !answer.IsSuccessStatusCode;
					response.errorMsg = response.error ? "HTTP " + (int)answer.StatusCode : null;
				}
			}
			catch (Exception e)
			{
				response.error = true;
				response.errorMsg = e.Message;
			}
			return response;
		}
	}
}
