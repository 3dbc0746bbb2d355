// Stand-in for Unity's engine, not the engine: its WWW and WWWForm, doing real HTTP through HttpClient.
// THE_GOAL_WEB_HOST, when set (such as http://127.0.0.1:8080), replaces the scheme and host of every URL,
// so that no run sends a request to the hosts that the game names.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();

		public string text = string.Empty;
		public string error;
		public Texture2D texture;

		public WWW(string url) : this(url,null)
		{
		}

		// the request is finished when the object is made: a GET, or a POST of the form's fields
		public WWW(string url, WWWForm form)
		{
			string host = Environment.GetEnvironmentVariable("THE_GOAL_WEB_HOST");
			if(!string.IsNullOrEmpty(host))
				url = host.TrimEnd('/')+new Uri(url).PathAndQuery;
			HttpRequestMessage request = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post,url);
			if(form != null)
				request.Content = new FormUrlEncodedContent(form.fields);
			try
			{
				using(HttpResponseMessage response = client.Send(request))
				{
					byte[] bytes = response.Content.ReadAsByteArrayAsync().Result;
					if(!response.IsSuccessStatusCode)
					{
						error = (int)response.StatusCode+" "+response.ReasonPhrase;
						return;
					}
					text = Encoding.UTF8.GetString(bytes);
					texture = new Texture2D { bytes = bytes };
				}
			}
			catch(HttpRequestException e)
			{
				error = e.Message;
			}
		}
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			fields.Add(new KeyValuePair<string, string>(fieldName,value));
		}
	}
}
