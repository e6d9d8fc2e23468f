/*
 * Drives the Login, Email and GiftCode scenes through their UI and checks the status label, the
 * login state, the saved offline user data, the log output and the email controller's answers.
 * Each test that reaches a service calls UseServers() before loading its scene. It then sets
 * textbox text or sample fields, clicks or presses named controls and runs the scene briefly
 * before asserting. Email syntax is the exception: it is checked by calling the static validator
 * directly.
 */
using UnityEngine;
using Xunit;
using com.evrotra.amazon.email;
using com.evrotra.appwarp.user;

/// <summary>
/// Register and login, the saved account, the email checks and answers, and the gift code.
/// </summary>
public class AccountTests : SceneTest
{
	/// <summary>
	/// Fills both textboxes, clicks the named button and runs 0.1 seconds. Callers can therefore
	/// read the label or the login state straight after. The double-action check does these steps
	/// by hand, because it must read the label before any run.
	/// </summary>
	private static void Submit(string email, string pass, string button)
	{
		Get<dfTextbox>("email").Text = email;
		Get<dfTextbox>("pass").Text = pass;
		Click(button);
		Run(0.1f);
	}

	[Fact]
	public void Register_and_login_refuse_bad_input_a_second_action_and_a_wrong_password()
	{
		UseServers();
		Load("Login");
		// Both submits fail the input checks: first a malformed email on register, then a
		// three-letter password on login.
		Submit("not-an-email", "secret1", "Bt_register");
		Assert.Equal("Email address is invalid.", Get<dfLabel>("thongbao").Text);
		Submit("refuse@example.com", "abc", "Bt_login");
		Assert.Equal("Password is too short.\nPassword must contain at least 4 characters.", Get<dfLabel>("thongbao").Text);
		Get<dfTextbox>("pass").Text = "secret1";
		// Register and login are clicked with no run between them. After a single frame the second
		// action is refused while the first is pending, and the later run still completes the
		// register.
		Click("Bt_register");
		Click("Bt_login");
		Engine.Frame();
		Assert.Equal("Waiting another action to be finished", Get<dfLabel>("thongbao").Text);
		Run(0.1f);
		Assert.True(UserManager.isLogin());
		Click("Bt_Logout");
		Run(0.1f);
		// After logout, the registered email with a different password gets the combined invalid
		// message and no login.
		Submit("refuse@example.com", "wrong1", "Bt_login");
		Assert.Equal("Email address or Password is invalid", Get<dfLabel>("thongbao").Text);
		Assert.False(UserManager.isLogin());
	}

	[Fact]
	public void Login_saves_the_account_and_it_survives_a_reload()
	{
		UseServers();
		Load("Login");
		Submit("saved@example.com", "secret1", "Bt_register");
		Run(0.1f);
		Click("Bt_Logout");
		Run(0.1f);
		// isVerified reads false after register and logout; the login that follows sets it.
		Assert.False(UserManager.offlineUserData.isVerified.getValue());
		Submit("saved@example.com", "secret1", "Bt_login");
		// A new OfflineUserData filled only by load() must show all four values, so they come from
		// storage rather than the live UserManager copy.
		OfflineUserData reloaded = new OfflineUserData();
		reloaded.load();
		Assert.True(reloaded.loginState.getValue());
		Assert.True(reloaded.isSendEmail.getValue());
		Assert.True(reloaded.isVerified.getValue());
		Assert.Equal("saved@example.com", reloaded.emailID.getValue());
	}

	[Fact]
	public void A_register_on_a_second_Login_scene_sends_the_email()
	{
		// Login is loaded, left for Menu and loaded again, so the register runs on a second
		// instance of the scene.
		UseServers();
		Load("Login");
		Load("Menu");
		Load("Login");
		Submit("again@example.com", "secret1", "Bt_register");
		Run(0.1f);
		Assert.Contains("To: again@example.com", Output);
		Assert.True(UserManager.offlineUserData.isVerified.getValue());
	}

	/// <summary>
	/// Valid cases have one '@' and a dot in the domain. A missing '@', a doubled '@', a domain
	/// without a dot and the empty string are all rejected.
	/// </summary>
	[Theory]
	[InlineData("a.b@example.co", true)]
	[InlineData("user+tag@mail.example.com", true)]
	[InlineData("no-at.example.com", false)]
	[InlineData("two@@example.com", false)]
	[InlineData("user@nodot", false)]
	[InlineData("", false)]
	public void Email_syntax_is_judged(string email, bool valid)
	{
		Assert.Equal(valid, BaseEmailController.validateEmailSyntax(email));
	}

	/// <summary>
	/// Returns the response passed to the registered callback, or null if none arrived within the
	/// 0.1-second run.
	/// </summary>
	private static EmailResponse Send(string to, string subject = "Hi", string body = "Text")
	{
		EmailResponse answer = null;
		Get<EmailController>("ExampleEmail").registerResponseCallback(r => answer = r);
		Get<EmailController>("ExampleEmail").sendMail(to, subject, body);
		Run(0.1f);
		return answer;
	}

	[Theory]
	[InlineData("not-an-email", "Hi", "Destination email is invalid: not-an-email")]
	[InlineData("friend@example.com", "", "Subject is empty.")]
	public void A_bad_parameter_is_answered_without_sending(string to, string subject, string message)
	{
		UseServers();
		Load("Email");
		EmailResponse answer = Send(to, subject);
		Assert.False(answer.IsSuccess);
		Assert.Equal(message, answer.Message);
		// No request line appears in the output, so the parameter checks answer before anything is
		// sent.
		Assert.DoesNotContain("Sending request", Output);
	}

	[Theory]
	[InlineData("UNKNOWN_KEY", "YOUR_AWS_SECRET_ACCESS_KEY", "InvalidClientTokenId")]
	[InlineData("YOUR_AWS_ACCESS_KEY_ID", "WRONG_SECRET", "SignatureDoesNotMatch")]
	public void The_service_refuses_a_wrong_key_or_signature(string access, string secret, string code)
	{
		UseServers();
		Load("Email");
		// An unknown access key and a wrong secret each give their own error code. The code is
		// carried as the response title and in the ErrorResponse detail, alongside a non-empty
		// request ID.
		BaseEmailController.initAWSKey(access, secret);
		EmailResponse answer = Send("friend@example.com");
		Assert.False(answer.IsSuccess);
		Assert.Equal(code, answer.Title);
		Assert.Equal(code, ((ErrorResponse)answer.responseDetail).code);
		Assert.NotEmpty(((ErrorResponse)answer.responseDetail).requestID);
	}

	[Fact]
	public void The_simulator_email_goes_to_the_chosen_mailbox()
	{
		UseServers();
		Load("Email");
		// The expected-result choice is pressed before the send button. The last drawn line must
		// then report success.
		Press("Expected result: SUCCESS");
		Press("Send Simulator Email");
		Run(0.1f);
		Assert.Contains("To: bounce@simulator.amazonses.com", Output);
		Assert.Contains("Success: True", Engine.drawn[Engine.drawn.Count - 1]);
	}

	[Fact]
	public void A_gift_code_is_good_once_for_its_product_and_channel()
	{
		UseServers();
		Load("GiftCode");
		// The same code gives 250 on the first check and "already used" on the second. Changing
		// field 2 from 2 to 1 makes it "not valid", so the code is bound to that field's value.
		Field(2, "2");
		Field(3, "PARTNER250");
		Press("Check");
		Run(0.1f);
		Assert.Contains("\n250\n", Output);
		Press("Check");
		Run(0.1f);
		Assert.Contains("\nGift code PARTNER250 was already used\n", Output);
		Field(2, "1");
		Press("Check");
		Run(0.1f);
		Assert.Contains("\nGift code PARTNER250 is not valid\n", Output);
	}
}
