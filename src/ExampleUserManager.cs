/*
 * Runs a login, register and logout screen from Update, which consumes each public static check
 * flag once, reads the "email" and "pass" textboxes, validates them and calls UserManager.
 * processAction and UnityCallBack share static state: isReceiveResult blocks a new request until a
 * callback arrives, responseTime holds the start time and then the elapsed seconds, and result is
 * the message copied to the thongbao label every frame. The login state in
 * UserManager.offlineUserData decides whether gui_login or bt_logout is shown.
 */
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.evrotra.amazon.email;
using com.evrotra.appwarp.user;

public class ExampleUserManager : MonoBehaviour {
	public UserManager userManager;

	private string REGISTER_EMAIL = string.Empty;
	private string REGISTER_PASSWORD = string.Empty;
	private string LOGIN_EMAIL = string.Empty;
	private string LOGIN_PASSWORD = string.Empty;
	
	private static float responseTime;
	private static string result = string.Empty;
	/// <summary>
	/// Starts true so the first request is allowed.
	/// </summary>
	private static bool isReceiveResult = true;
	public GameObject gui_login;
	public GameObject bt_logout;
	public GameObject thongbao;
	public static bool check_login;
	public static bool check_register;
	public static bool check_logout;
	private string email;
	private string pass;
	// Use this for initialization
	void Start () {
		UserManager.setDebug(true);
		userManager.initUserManager(
			"YOUR_APP42_API_KEY",
			"YOUR_APP42_SECRET_KEY",
			"YOUR_AWS_ACCESS_KEY",
			"YOUR_AWS_SECRET_KEY");
	}
	void Update(){
		if(Input.GetKeyDown(KeyCode.Escape)){
			AutoFade.LoadLevel("Menu", 0.8f, 0.8f, Color.black);
		}
		thongbao.GetComponent<dfLabel>().Text = result;
		if(!UserManager.offlineUserData.loginState.getValue())
		{
		gui_login.SetActive(true);
		bt_logout.SetActive(false);
			if(check_register){
				// The flag is cleared before validation, so a rejected input is not retried every
				// frame.
				check_register=false;
				email = GameObject.Find("email").GetComponent<dfTextbox>().Text;
				pass = GameObject.Find("pass").GetComponent<dfTextbox>().Text;
				if(isReceiveResult)
				{
					if(!EmailController.validateEmailSyntax(email))
					{
						result = "Email address is invalid.";
					}
					else if(pass.Length < 4)
					{
						result = "Password is too short.\nPassword must contain at least 4 characters.";
					}
					else
					{
						processAction();
						// The email is passed as both of the first two arguments.
						UserManager.register(email, email, pass, new UnityCallBack());
					}
				}
				else
				{
					result = "Waiting another action to be finished";
				}
			}
		
			if(check_login){
				check_login=false;
				email = GameObject.Find("email").GetComponent<dfTextbox>().Text;
				pass = GameObject.Find("pass").GetComponent<dfTextbox>().Text;
				if(isReceiveResult)
				{
					if(!EmailController.validateEmailSyntax(email))
					{
						result = "Email address is invalid.";
					}
					else if(pass.Length < 4)
					{
						result = "Password is too short.\nPassword must contain at least 4 characters.";
					}
					else
					{
						processAction();
						UserManager.login(email, pass, new UnityCallBack());
					}
				}
				else
				{
					result = "Waiting another action to be finished";
				}
			}
		}
		else{
			result = "Welcome " + UserManager.offlineUserData.emailID.getValue();
			// Runs every frame while logged in, so the PlayerPrefs value is rewritten each frame.
			RamboState.check_login=1;
			PlayerPrefs.SetInt("login",RamboState.check_login);
			bt_logout.SetActive(true);
			gui_login.SetActive(false);
			if(check_logout){
				check_logout = false;
				// Logout takes no callback and leaves isReceiveResult unchanged.
				UserManager.logout();
			}
		}
	}

	void OnGUI()
	{
	}
	
	private void processAction()
	{
		result = "Processing...";
		// Blocks further register and login requests until a callback sets this back to true.
		isReceiveResult = false;
		responseTime = Time.realtimeSinceStartup;
	}
	
	private class UnityCallBack : App42CallBack {
		public void OnSuccess(object response) 
		{
			// Turns the start time into elapsed seconds; a start at 10.0 and a reply at 11.5 gives
			// 1.5.
			responseTime = Time.realtimeSinceStartup - responseTime;
			result = "Response Time: " + responseTime + "s\n";
			result += response.ToString();
			isReceiveResult = true;
		}
		
		public void OnException(System.Exception e) 
		{
			responseTime = Time.realtimeSinceStartup - responseTime;
			// Every exception shows this same message, whatever its cause.
			result = "Email address or Password is invalid";
			isReceiveResult = true;
		}
	}
}
