/*
 * Adapts App42 user-service answers. It stores the returned User or exception, updates the offline
 * record according to the action set before the request, then forwards the answer to the caller's
 * callback if one is registered. Only a successful LOGIN or REGISTER changes saved state; every
 * failure and every other action leaves it unchanged.
 */
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.user;

namespace com.evrotra.appwarp.user
{
	public class UserServiceCallback : App42CallBack {

		public User user;
		public App42Exception errorDescription;
		
		private App42CallBack callback;
		private BaseUserManager.USER_ACTION userAction;
		
		public UserServiceCallback() {}
		
		public void OnSuccess(object response) {
			this.user = (User) response;
			// Offline state is updated before the caller's callback runs, so the caller already
			// sees the new login state.
			userActionOnSuccess();
			
			if(callback != null)
				callback.OnSuccess(response);
		}
		
		public void OnException(System.Exception exception) {
			errorDescription = (App42Exception) exception;			
			userActionOnFailure();
			if(callback != null)
				callback.OnException(exception);
		}
		
		public void setAction(BaseUserManager.USER_ACTION userAction)
		{
			this.userAction = userAction;
		}
		
		public void registerCallback(App42CallBack callback)
		{
			this.callback = callback;
		}
		
		private void userActionOnSuccess()
		{
			switch(userAction)
			{
			case BaseUserManager.USER_ACTION.LOGIN:
				// A successful login marks the account as emailed and verified, as well as logged
				// in.
				UserManager.offlineUserData.emailID.saveValue(user.email);
				UserManager.offlineUserData.loginState.saveValue(true);
				UserManager.offlineUserData.isSendEmail.saveValue(true);
				UserManager.offlineUserData.isVerified.saveValue(true);
				PlayerPrefs.Save();
				break;
				case BaseUserManager.USER_ACTION.LOGOUT:
				break;
				case BaseUserManager.USER_ACTION.REGISTER:
				// Registration sends the verification email and logs the user in; isVerified is
				// left for the email response to set.
				UserManager.sendVerificationEmail(user.userName, user.email, user.password);
				UserManager.offlineUserData.emailID.saveValue(user.email);
				UserManager.offlineUserData.loginState.saveValue(true);
				PlayerPrefs.Save();
				break;
				case BaseUserManager.USER_ACTION.CHANGE_PASSWORD:
				break;
				case BaseUserManager.USER_ACTION.RESET_PASSWORD:
				break;
				case BaseUserManager.USER_ACTION.CHANGE_EMAIL:
				break;
				default:
				break;
			}
		}
		
		private void userActionOnFailure()
		{
			switch(userAction)
			{
			case BaseUserManager.USER_ACTION.LOGIN:
				break;
				case BaseUserManager.USER_ACTION.LOGOUT:
				break;
				case BaseUserManager.USER_ACTION.REGISTER:
				break;
				case BaseUserManager.USER_ACTION.CHANGE_PASSWORD:
				break;
				case BaseUserManager.USER_ACTION.RESET_PASSWORD:
				break;
				case BaseUserManager.USER_ACTION.CHANGE_EMAIL:
				break;
				default:
				break;
			}
		}
	}
}
