using UnityEngine;
using com.evrotra.amazon.email;

/// <summary>
/// This class is a sample for using EmailController class. This class handles the normal callback.
/// </summary>
public class ExampleEmail : MonoBehaviour {

	// The email controller used to send email
	public EmailController emailController;

	// Using to simulator send email
	private BaseEmailController.EMAIL_SEND_RESULT expectedResult;

	// Test email address
	private string testEmail = string.Empty;

	// Destination email address
	private string destinationEmail = string.Empty;

	// Subject of email
	private string subject = BaseEmailController.DEFAULT_SUBJECT;

	// Body of email
	private string body = BaseEmailController.DEFAULT_BODY;

	// Label display the result of sent email
	private string result = string.Empty;

	/// <summary>
	/// Init values
	/// </summary>
	private void Start() {

		/// You have to call this method before send any email
		/// The key can be obtained from AWS Console by access to URL: 
		/// https://portal.aws.amazon.com/gp/aws/securityCredentials
		/// Please select "Access Keys", after that create your own access key to send email with Amazon SES
		/// Keep in mind that Amazon distinguishes each Access Key by Access Key ID and Secret Access Key
		BaseEmailController.initAWSKey("YOUR_AWS_ACCESS_KEY_ID", "YOUR_AWS_SECRET_ACCESS_KEY");

		/// Register the response callback. In this case the callback is normal callback.
		emailController.registerResponseCallback (onReceivedResponseNormal);

		/// Set IS_DEBUG to true logs will be show in Console. Default is false.
		BaseEmailController.IS_DEBUG = true;

	}
	
	/// <summary>
	/// Destroy method, clean up callback delegates and another attributes.
	/// </summary>
	private void OnDestroy() {

		/// Call this at OnDestroy to clean up callback delegates and another attributes.
		emailController.unregisterResponseCallback ();
	}

	/// <summary>
	/// This implements draw GUI
	/// </summary>
	private void OnGUI() {

		/// Using to scale the experience on any device
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / 800f, Screen.height / 480f, 1));

		// Rects use an 800×480 layout scaled by the matrix. On a 1600×960 screen, this button
		// lands at (300, 10) at twice the size. A click returns true for one frame only, so
		// IS_DEBUG flips once per click.
		if (GUI.Button (new Rect (150, 5, 200, 50), "Is Debug: " + BaseEmailController.IS_DEBUG)) {
			BaseEmailController.IS_DEBUG = !BaseEmailController.IS_DEBUG;
		}

		// Immediate-mode fields must be reassigned from their return value on every OnGUI call, or
		// typed text is lost.
		testEmail = GUI.TextField (new Rect (50, 100, 200, 25), testEmail);
		if (GUI.Button (new Rect (250, 85, 200, 50), "Validate email syntax")) {
			//validateEmailSyntax will return true if email is valid, otherwise it will return false
			if (BaseEmailController.validateEmailSyntax (testEmail)) {
				result = "Email is valid";
			} else {
				result = "Email is invalid";
			}
		}

		/// Send an simulator email to AWS
		/// This useful for when testing code without actually sending an email to the customer.
		if (GUI.Button (new Rect (50, 180, 150, 50), "Send Simulator Email")) {
			// "Processing..." stays until onReceivedResponseNormal overwrites result.
			result = "Processing...";
			emailController.sendMail (expectedResult);
		}
		GUI.Label (new Rect (275, 160, 400, 50), "Click to change");
		if (GUI.Button (new Rect (200, 180, 250, 50), "Expected result: " + expectedResult)) {
			int tmp = (int)expectedResult;
			// Steps through the first five EMAIL_SEND_RESULT values and wraps around, so 4 becomes
			// 0.
			tmp = (++tmp) % 5;
			expectedResult = (BaseEmailController.EMAIL_SEND_RESULT)tmp;
		}
		GUI.Label (new Rect (0, 260, 50, 25), "To:");
		GUI.Label (new Rect (0, 290, 50, 25), "Subject:");
		GUI.Label (new Rect (0, 320, 50, 25), "Body:");
		destinationEmail = GUI.TextField (new Rect (50, 260, 400, 25), destinationEmail);
		subject = GUI.TextField (new Rect (50, 290, 400, 25), subject);
		body = GUI.TextArea (new Rect (50, 320, 400, 100), body);
		
		/// Send an actual email to any email address. 
		/// The "from" email have to be added in email identities: https://console.aws.amazon.com/ses/?region=us-east-1#verified-senders-email:.
		if (GUI.Button (new Rect (150, 425, 200, 50), "Send Real Email")) {
			result = "Processing...";
			// Sends the To, Subject and Body fields as they are at the moment of the click.
			emailController.sendMail (destinationEmail, subject, body);
		}

		// The result area fills the right-hand 350 of the 800 layout width.
		GUI.TextArea (new Rect (450, 0, 350, 480), result);
	}

	/// <summary>
	/// This implements for test normal callbacks, will be called by BaseEmailController
	/// </summary>
	/// <param name="response">Response object including detail response and parsed string.</param>
	public void onReceivedResponseNormal(EmailResponse response) {
		// Called through the delegate registered in Start. It replaces the whole result text.
		Debug.Log ("Test normal callback");
		result =  "Success: " + response.IsSuccess + 
			"\nResponse Time: " + response.responseTime + "s" +
				"\n\nTitle: " + response.Title + "\n\nMessage:\n" + response.Message;
		// Detail is appended only when responseDetail is non-null.
		if (response.responseDetail != null) {
			result += "\n\nDetail:\n" + response.getDetail();
		}
	}
	
	/// <summary>
	/// This implements for test static callbacks
	/// </summary>
	/// <param name="response">Response object including detail response and parsed string.</param>
	public static void onReceivedResponseStatic(EmailResponse response) {
		// Only logs to the console. Start registers the normal callback, not this one.
		Debug.Log ("Test static callback:");
		Debug.Log ("Success: " + response.IsSuccess + "\nResponse Time: " + response.responseTime + "s" +  
		           "\n\nTitle: " + response.Title + "\n\nMessage:\n" + response.Message);
		if (response.responseDetail != null) {
			Debug.Log ("\n\nDetail:\n" + response.getDetail());
		}
	}
}
