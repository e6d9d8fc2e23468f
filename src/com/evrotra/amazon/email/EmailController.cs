/*
 * Sends email through an AWS email endpoint with a signed GET request and reports the outcome
 * through a response callback. The sendMail overloads fill in a default sender, subject and body,
 * or pick a fixed mailbox for an expected result, and hand validated arguments to a coroutine. The
 * coroutine builds the URL, signs the request date and times the round trip. It then wraps either
 * the request exception or the parsed XML reply in an EmailResponse.
 */
using UnityEngine;
using System.Collections;
using System.Security.Cryptography;
using System;

namespace com.evrotra.amazon.email
{
	public class EmailController : BaseEmailController {	
		
		#region Public
		public EmailController() 
		{
		}
		
		public void sendMail(string destinationEmail, string senderEmail, string subject, string body)
		{
			// When validateEmailParams returns false, nothing is sent and no callback fires.
			if(validateEmailParams(destinationEmail, senderEmail, subject, body))
				StartCoroutine(sendMailCoroutine(destinationEmail, senderEmail, subject, body));
		}

		public void sendMail(string destinationEmail, string subject, string body) 
		{	
			sendMail(destinationEmail, DEFAULT_SOURCE, subject, body);
		}

		public void sendMail(string destinationEmail)
		{
			sendMail(destinationEmail, DEFAULT_SOURCE, DEFAULT_SUBJECT, DEFAULT_BODY);
		}
		
		/// <summary>
		/// Sends the default message to the mailbox matching the expected result; a value with no
		/// case sends nothing.
		/// </summary>
		public void sendMail(EMAIL_SEND_RESULT expectedEmailResult)
		{
			switch(expectedEmailResult)
			{
			case EMAIL_SEND_RESULT.SUCCESS:
				sendMail(MAILBOX_SUCCESS);
				break;
				
			case EMAIL_SEND_RESULT.BOUNCE:
				sendMail(MAILBOX_BOUNCE);
				break;
				
			case EMAIL_SEND_RESULT.OUT_OF_OFFICE:
				sendMail(MAILBOX_OUT_OF_OFFICE);
				break;
				
			case EMAIL_SEND_RESULT.COMPLAINT:
				sendMail(MAILBOX_COMPLAINT);
				break;
				
			case EMAIL_SEND_RESULT.SUPPRESSION:
				sendMail(MAILBOX_SUPPRESSION);
				break;
				
			default:
				break;
			}
		}
		#endregion
		
		#region Private
		private IEnumerator sendMailCoroutine(string destinationEmail, string senderEmail, string subject, string body)
		{			
			// The region enum's integer value indexes the endpoint array, so the enum and array
			// orders must match; each parameter value goes through escapeURL.
			string sendMailURL = AMAZON_MAIL_SERVICE_URL[(int)SELECTED_AWS_REGION] 
				+ "?Action=SendEmail"
				+ "&Source=" + escapeURL(senderEmail) 
				+ "&Destination.ToAddresses.member.1=" + escapeURL(destinationEmail) 
				+ "&Message.Subject.Data=" + escapeURL(subject) 
				+ "&Message.Body.Text.Data=" + escapeURL(body);
			
			
			if(IS_DEBUG)
			{
				Debug.Log("Preparing content...");
				Debug.Log("Mail Service URL: " + sendMailURL);
				Debug.Log("Destination email: " + destinationEmail);
				Debug.Log("Sender email: " + senderEmail);
				Debug.Log("Subject: " + subject);
				Debug.Log("Body: " + body);
				Debug.Log("Sending request...");
			}

			HTTP.Request request = new HTTP.Request("GET", sendMailURL);
			request.headers.Set("Content-Type", "application/x-www-form-urlencoded");
			request.headers.Set("Content-Length", "0");
			// The "r" format gives an RFC 1123 UTC time. The same string goes into the Date header
			// and into the signature, so the two always match.
			string currentDateTime = DateTime.Now.ToUniversalTime().ToString("r");
			request.headers.Set("Date", currentDateTime);
			request.headers.Set("X-Amzn-Authorization", 
			                    "AWS3-HTTPS AWSAccessKeyId=" + AWS_ACCESS_KEY + ",Signature=" 
			                    + getEmailSignature(AWS_SECRET_KEY, currentDateTime) + ",Algorithm=HmacSHA256");

			// realtimeSinceStartup ignores Time.timeScale, so the measured response time is in
			// real seconds.
			float sendTime = Time.realtimeSinceStartup;
			yield return request.Send();
			float responseTime = Time.realtimeSinceStartup - sendTime;
			// Without a registered callback the result is dropped, apart from debug logging.
			if(onReceiveResponse != null)
			{
				if(request.exception != null)
				{
					// On a request exception, its message becomes the title and its stack trace
					// the message, and no detail is attached.
					EmailResponse emailResponse = new EmailResponse(false, request.exception.Message, request.exception.StackTrace);
					emailResponse.responseTime = responseTime;
					onReceiveResponse(emailResponse);
				}
				else
				{
					HTTP.Response response = request.response;
					EmailResponse emailResponse = parseXMLResponse(response.Text);
					emailResponse.responseTime = responseTime;
					onReceiveResponse(emailResponse);
				}
			}
			
			if(IS_DEBUG)
			{
				Debug.Log("Response time: " + responseTime + "s");
				if(request.exception != null)
				{
					Debug.Log("Error:" + request.exception.Message);
				}
				else
				{
					HTTP.Response response = request.response;
					Debug.Log("Response received.\nStatus: "+response.status);
					Debug.Log("Message: "+response.Text);
				}
			}
		}
		#endregion
	}

	/// <summary>
	/// Result of one send. responseDetail stays null unless the XML parser fills it.
	/// </summary>
	public class EmailResponse
	{
		protected bool isSuccess;
		protected string title;
		protected string message;
		public float responseTime;
		public BaseResponse responseDetail;
		
		public EmailResponse(bool isSuccess, string title, string message)
		{
			this.isSuccess = isSuccess;
			this.title = title;
			this.message = message;
			this.responseDetail = null;
		}
		
		public bool IsSuccess
		{
			get
			{
				return isSuccess;
			}
		}
		
		public string Title
		{
			get
			{
				return title;
			}
		}
		
		public string Message
		{
			get
			{
				return message;
			}
		}
		
		/// <summary>
		/// Returns the text of the ErrorResponse or SuccessfulResponse held in responseDetail, so
		/// responseDetail must be set first.
		/// </summary>
		public string getDetail()
		{
			return responseDetail.ToString();
		}
	}

	#region res
	/// <summary>
	/// Common base that lets responseDetail hold either an error record or a success record.
	/// </summary>
	public abstract class BaseResponse
	{
		protected BaseResponse() {}
	}

	public class ErrorResponse : BaseResponse
	{
		public string value;
		public string type;
		public string code;
		public string message;
		public string requestID;
		public ErrorResponse() {}

		public override string ToString()
		{
			return "\nValue: " + value + "\nType: " + type + "\nCode: " + code 
				+ "\nMessage: " + message + "\nRequestID: " + requestID;
		}
	}

	public class SuccessfulResponse : BaseResponse
	{
		public string value;
		public string messageID;
		public string requestID;
		public SuccessfulResponse() {}

		public override string ToString()
		{
			return "\nValue: " + value + "\nMessageID: " + messageID + "\nRequestID: " + requestID;
		}
	}
	#endregion
}
