// Stand-in for the App42 cloud SDK's user service (a sign-in service, not rebuilt): users are kept
// in memory for the run, and each answer reaches its callback 0.1 s (three frames) later.
using System;
using System.Collections.Generic;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp.user;

namespace com.shephertz.app42.paas.sdk.csharp
{
	public interface App42CallBack
	{
		void OnSuccess(object response);

		void OnException(Exception exception);
	}

	public class App42Exception : Exception
	{
		public App42Exception(string message) : base(message)
		{
		}
	}

	public static class App42Log
	{
		public static bool debug;

		public static void SetDebug(bool isDebug)
		{
			debug = isDebug;
		}
	}

	public static class App42API
	{
		public static string apiKey;
		public static string secretKey;

		public static void Initialize(string apiKey, string secretKey)
		{
			App42API.apiKey = apiKey;
			App42API.secretKey = secretKey;
		}

		public static UserService BuildUserService()
		{
			return new UserService();
		}
	}
}

namespace com.shephertz.app42.paas.sdk.csharp.user
{
	public class User
	{
		public string userName;
		public string email;
		public string password;

		public override string ToString()
		{
			return "User: " + userName + " (" + email + ")";
		}
	}

	public class UserService
	{
		private static readonly Dictionary<string, User> users = new Dictionary<string, User>();

		public void CreateUser(string userName, string password, string email, App42CallBack callback)
		{
			if (users.ContainsKey(userName))
			{
				Answer(callback, null, "User by the name '" + userName + "' already exists.");
				return;
			}
			User user = new User { userName = userName, password = password, email = email };
			users[userName] = user;
			Answer(callback, user, null);
		}

		public void Authenticate(string userName, string password, App42CallBack callback)
		{
			if (users.TryGetValue(userName, out User user) && user.password == password)
			{
				Answer(callback, user, null);
			}
			else
			{
				Answer(callback, null, "UserName/Password did not match. Authentication Failed.");
			}
		}

		private static void Answer(App42CallBack callback, User user, string error)
		{
			if (App42Log.debug)
			{
				Debug.Log("App42: " + (error ?? "OK " + user));
			}
			Engine.Post(() =>
			{
				if (error == null)
				{
					callback.OnSuccess(user);
				}
				else
				{
					callback.OnException(new App42Exception(error));
				}
			}, 3);
		}
	}
}
