/*
 * Sends HTTP requests with retries through RetryRequest, either with an explicit list of delays or
 * with one delay repeated once per retry.
 */
using System;
namespace UnityEngine.Advertisements.HTTPLayer
{
	internal class HTTPManager
	{
		public static void sendRequest(HTTPRequest request, Action<HTTPResponse> callback, int[] delays, int maxDelay)
		{
			new RetryRequest(delays, maxDelay, request).execute(callback);
		}
		public static void sendRequest(HTTPRequest request, Action<HTTPResponse> callback, int retries, int delay, int maxDelay)
		{
			// With retries = 3 and delay = 5 the list is {5, 5, 5}; zero retries gives an empty
			// list.
			int[] delays = new int[retries];
			for (int i = 0; i < retries; i++)
			{
				delays[i] = delay;
			}
			HTTPManager.sendRequest(request, callback, delays, maxDelay);
		}
	}
}
