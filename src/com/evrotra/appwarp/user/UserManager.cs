/*
 * Sets up the App42 user service and the email sender, then offers static login, register and
 * logout calls and a verification email flow. initUserManager must run first, because the service,
 * the shared callback, the offline record and the internal email controller are assigned only
 * there. Email results come back to onReceivedResponse, which stores whether verification
 * succeeded.
 */
using UnityEngine;
using com.evrotra.amazon.email;
using com.shephertz.app42.paas.sdk.csharp;

namespace com.evrotra.appwarp.user
{
	[RequireComponent(typeof(EmailController))]
	public class UserManager : BaseUserManager {

		#region Public
		public UserManager () 
		{

		}
		
		public void initUserManager(string AppWarpApiKey, string AppWarpSecretKey, string AWS_Access_Key, string AWS_Secret_Key)
		{
			initAppWarp(AppWarpApiKey, AppWarpSecretKey);
			initEmailController(AWS_Access_Key, AWS_Secret_Key);
		}
		#endregion Public

		#region STATIC
		public static void setDebug(bool isDebug)
		{
			EmailController.IS_DEBUG = isDebug;
			BaseUserManager.IS_DEBUG = isDebug;
			App42Log.SetDebug(isDebug);
		}

		#region Private
		private void initEmailController(string AWS_Access_Key, string AWS_Secret_Key)
		{
			if(EmailController.AWS_ACCESS_KEY != AWS_Access_Key || EmailController.AWS_SECRET_KEY != AWS_Secret_Key)
				EmailController.initAWSKey(AWS_Access_Key, AWS_Secret_Key);
			emailController.registerResponseCallback(onReceivedResponse);
			internalEmailController = emailController;
		}

		private void initAppWarp(string AppWarpApiKey, string AppWarpSecretKey)
		{
			// Runs only when the keys change, so a repeat call with the same keys keeps the
			// existing service and callback; the offline record is created only once.
			if(APPWARP_API_KEY != AppWarpApiKey || APPWARP_SECRET_KEY != AppWarpSecretKey)
			{
				APPWARP_API_KEY = AppWarpApiKey;
				APPWARP_SECRET_KEY = AppWarpSecretKey;
				App42API.Initialize(APPWARP_API_KEY, APPWARP_SECRET_KEY);
				userService = App42API.BuildUserService();
				userServiceCallback = new UserServiceCallback();
				
				if(offlineUserData == null)
				{
					offlineUserData = new OfflineUserData();
					// On first launch the defaults are written, the flag is cleared and both are
					// flushed with one Save; otherwise the stored values are read.
					if(BaseProfile.isFirstTime())
					{
						offlineUserData.saveDefaultValue();
						BaseProfile.saveFirstTime(false);
						PlayerPrefs.Save();
					}
					else
					{
						offlineUserData.load();
					}
				}	
			}
		}
		#endregion

		#region User Service
		public static void login(string userName, string password, App42CallBack callback)
		{
			// The shared callback holds one caller callback and one action, so a second request
			// sent before the first answer arrives replaces both.
			userServiceCallback.registerCallback(callback);
			userServiceCallback.setAction(USER_ACTION.LOGIN);
			userService.Authenticate(userName, password, userServiceCallback);
		}

		public static void logout()
		{
			// Only resets the offline record to defaults; nothing is sent to the service.
			offlineUserData.saveDefaultValue();
		}

		public static void register(string userName, string email, string password, App42CallBack callback)
		{
			userServiceCallback.registerCallback(callback);
			userServiceCallback.setAction(USER_ACTION.REGISTER);
			userService.CreateUser(userName, password, email, userServiceCallback);
		}
		#endregion

		public static bool isLogin()
		{
			return offlineUserData.loginState.getValue();
		}
		#endregion

		public static void sendVerificationEmail(string userName, string email, string password)
		{
			// Without a hook, the static default subject and body are overwritten for this user;
			// with a hook, it runs instead and leaves those defaults alone.
			if(prepareRegisterEmailContent == null)
			{
				EmailController.DEFAULT_SUBJECT = "Evrotra Game Account Verification";
				EmailController.DEFAULT_BODY = "Hi " + userName + "\nThank you for registering a Evrotra Game account.\nIf you didn't do that, please contact us at http://www.gamestudio.example";
			}
			else
			{
				prepareRegisterEmailContent(userName, email, password);
			}
			internalEmailController.sendMail(email);
			
			// The sent flag is saved as soon as the send starts, before any response arrives.
			offlineUserData.isSendEmail.saveValue(true);
			PlayerPrefs.Save();
		}
		
		protected static void onReceivedResponse(EmailResponse response)
		{
			if(response.IsSuccess)
			{
				offlineUserData.isVerified.saveValue(true);
			}
			else
			{
				offlineUserData.isVerified.saveValue(false);
			}
			PlayerPrefs.Save();
		}
	}
}
