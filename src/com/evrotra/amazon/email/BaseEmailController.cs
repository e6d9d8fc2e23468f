/*
 * Holds the static settings for sending mail through Amazon SES: the access keys, the default
 * sender, subject and body, the simulator mailboxes, and one endpoint per region, picked by
 * SELECTED_AWS_REGION. Each instance keeps a single response callback, set and cleared by the
 * register methods, which validateEmailParams uses to report bad input. getEmailSignature builds
 * the AWS3-HTTPS signature from a date string, and escapeURL percent-encodes form values.
 * parseXMLResponse turns SES's XML answer, or text that isn't XML at all, into an EmailResponse.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace com.evrotra.amazon.email
{
	/// <summary>
	/// Keys, defaults, checks, signing and answer parsing for sending email through Amazon SES.
	/// </summary>
	public class BaseEmailController : MonoBehaviour {

		#region Public
		public static bool IS_DEBUG = false;

		/// <summary>
		/// Both are empty until initAWSKey sets them; being static, they give every controller the
		/// same pair.
		/// </summary>
		public static string AWS_ACCESS_KEY = string.Empty;
		public static string AWS_SECRET_KEY = string.Empty;

		public static string DEFAULT_SOURCE = "noreply@gamestudio.example";
		public static string DEFAULT_SUBJECT = "Hello";
		public static string DEFAULT_BODY = "This email was sent through Amazon SES.";

		// SES's mailbox simulator: each address answers as its name says.
		public static string MAILBOX_SUCCESS = "success@simulator.amazonses.com";
		public static string MAILBOX_BOUNCE = "bounce@simulator.amazonses.com";
		public static string MAILBOX_OUT_OF_OFFICE = "ooto@simulator.amazonses.com";
		public static string MAILBOX_COMPLAINT = "complaint@simulator.amazonses.com";
		public static string MAILBOX_SUPPRESSION = "suppressionlist@simulator.amazonses.com";

		// One service URL per region, indexed by AWS_REGION.
		public static string[] AMAZON_MAIL_SERVICE_URL = {
			"https://email.us-east-1.amazonaws.com/",
			"https://email.us-west-2.amazonaws.com/",
			"https://email.eu-west-1.amazonaws.com/"
		};
		/// <summary>
		/// Indexes AMAZON_MAIL_SERVICE_URL; US_EAST_1 is 0, so the first URL is used by default.
		/// </summary>
		public static AWS_REGION SELECTED_AWS_REGION = AWS_REGION.US_EAST_1;
		#endregion

		#region protected
		protected OnReceiveResponse onReceiveResponse;
		#endregion

		#region delegate
		public delegate void OnReceiveResponse(EmailResponse response);
		#endregion

		#region enum
		/// <summary>
		/// The member order matches the URL array, so each region's numeric value is its URL's
		/// index.
		/// </summary>
		public enum AWS_REGION
		{
			US_EAST_1,
			US_WEST_2,
			EU_WEST_1
		}

		public enum EMAIL_SEND_RESULT
		{
			SUCCESS,
			BOUNCE,
			OUT_OF_OFFICE,
			COMPLAINT,
			SUPPRESSION
		}
		#endregion

		public static void initAWSKey(string accessKey, string secretKey)
		{
			AWS_ACCESS_KEY = accessKey;
			AWS_SECRET_KEY = secretKey;
		}

		/// <summary>
		/// Only one callback is kept; registering again replaces the previous one.
		/// </summary>
		public void registerResponseCallback(OnReceiveResponse callback)
		{
			onReceiveResponse = callback;
		}

		public void unregisterResponseCallback()
		{
			onReceiveResponse = null;
		}

		public static bool validateEmailSyntax(string email)
		{
			return !string.IsNullOrEmpty(email)
				&& Regex.IsMatch(email, @"^[A-Za-z0-9._%+-]+@[A-Za-z0-9-]+(\.[A-Za-z0-9-]+)*\.[A-Za-z]{2,}$");
		}

		/// <summary>
		/// False when a parameter is bad; the callback then gets a failed EmailResponse saying which.
		/// </summary>
		protected bool validateEmailParams(string destinationEmail, string senderEmail, string subject, string body)
		{
			string error = null;
			// The checks run in order and only the first problem is reported, e.g. with both
			// addresses bad only the destination message is sent.
			if (!validateEmailSyntax(destinationEmail))
			{
				error = "Destination email is invalid: " + destinationEmail;
			}
			else if (!validateEmailSyntax(senderEmail))
			{
				error = "Sender email is invalid: " + senderEmail;
			}
			else if (string.IsNullOrEmpty(subject))
			{
				error = "Subject is empty.";
			}
			else if (string.IsNullOrEmpty(body))
			{
				error = "Body is empty.";
			}
			// Without a registered callback, a bad parameter shows only in the false return.
			if (error != null && onReceiveResponse != null)
			{
				onReceiveResponse(new EmailResponse(false, "Invalid parameter", error));
			}
			return error == null;
		}

		protected static string escapeURL(string value)
		{
			// Everything except unreserved characters is percent-encoded, e.g. a space becomes %20
			// and '@' becomes %40.
			return Uri.EscapeDataString(value);
		}

		// AWS3-HTTPS: Base64 of the HMAC-SHA256 of the Date header's value under the secret key.
		protected static string getEmailSignature(string secretKey, string date)
		{
			// The key and the date are both taken as UTF-8 bytes, and the HMAC is disposed after
			// its single hash.
			using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(secretKey)))
			{
				return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(date)));
			}
		}

		/// <summary>
		/// SES answers SendEmailResponse on success and ErrorResponse on failure.
		/// </summary>
		protected static EmailResponse parseXMLResponse(string xml)
		{
			XElement root;
			try
			{
				// An answer that isn't XML becomes a failed response carrying the parse message
				// and the raw text, instead of an exception.
				root = XElement.Parse(xml);
			}
			catch (Exception e)
			{
				return new EmailResponse(false, "Invalid response", e.Message + "\n" + xml);
			}
			// Only the local name is compared, so a namespace on the root element doesn't matter.
			if (root.Name.LocalName == "SendEmailResponse")
			{
				SuccessfulResponse detail = new SuccessfulResponse {
					value = xml,
					messageID = find(root, "MessageId"),
					requestID = find(root, "RequestId")
				};
				return new EmailResponse(true, "Email sent", "MessageId: " + detail.messageID) { responseDetail = detail };
			}
			// Any other root is read as an error, and fields missing from it stay empty strings.
			ErrorResponse error = new ErrorResponse {
				value = xml,
				type = find(root, "Type"),
				code = find(root, "Code"),
				message = find(root, "Message"),
				requestID = find(root, "RequestId")
			};
			// The error code becomes the response's title and the error message its text.
			return new EmailResponse(false, error.code, error.message) { responseDetail = error };
		}

		private static string find(XElement root, string name)
		{
			// Descendants are searched in document order at any depth and the first match wins;
			// the result is an empty string when there is no match.
			foreach (XElement e in root.Descendants())
			{
				if (e.Name.LocalName == name)
				{
					return e.Value;
				}
			}
			return string.Empty;
		}
	}
}
