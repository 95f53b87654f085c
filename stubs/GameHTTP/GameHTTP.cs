// Stand-in for GameHTTP, the client of the game's server (the server is not to be had here). No
// request succeeds: Send answers every request with Code.NetworkError, at the SDK tick of the frame
// loop, after the calling code has returned.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameHTTP
{
	public class HTTPMessage
	{
		public enum Code
		{
			OK,
			NetworkError
		}

		public HTTPMessage(Code errorCode, string errorMessage)
		{
			ErrorCode = errorCode;
			ErrorMessage = errorMessage;
		}

		public Code ErrorCode { get; private set; }
		public string ErrorMessage { get; private set; }
	}

	public class HTTPRequest
	{
		public HTTPRequest(string module, string action)
		{
			this.module = module;
			this.action = action;
		}

		public string module { get; private set; }
		public string action { get; private set; }
		public Dictionary<string, object> parameters { get; } = new Dictionary<string, object>();
		/// <summary>The caller's own data, handed back with the answer (for example a product id).</summary>
		public object userData { get; set; }

		public void Send(Action<HTTPRequest, HTTPMessage> callback)
		{
			Debug.Log("GameHTTP " + module + "/" + action + ": no server");
			SdkAnswers.Later(() => callback(this, new HTTPMessage(HTTPMessage.Code.NetworkError, "no server")));
		}
	}
}
