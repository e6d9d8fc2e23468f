/*
 * Keeps the device's login state, email-sent flag, verified flag and email ID as four stored
 * values under fixed keys. saveDefaultValue resets them to false or empty, and load reads all four
 * back.
 */
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp.user;

namespace com.evrotra.appwarp.user
{
	public class OfflineUserData : BaseProfile {

		public BoolProfileData loginState;
		public BoolProfileData isSendEmail;
		public BoolProfileData isVerified;
		public StringProfileData emailID;

		public OfflineUserData() : base()
		{
			loginState = new BoolProfileData("login_state");
			isSendEmail = new BoolProfileData("is_send_email");
			isVerified = new BoolProfileData("is_verified");
			emailID = new StringProfileData("email_ID");
		}

		public override void saveDefaultValue()
		{
			loginState.saveDefaultValue(false);
			isSendEmail.saveDefaultValue(false);
			isVerified.saveDefaultValue(false);
			emailID.saveDefaultValue(string.Empty);
		}

		public override void load()
		{
			loginState.loadValue();
			isSendEmail.loadValue();
			isVerified.loadValue();
			emailID.loadValue();
		}
	}
}
