// Stand-ins for the servers that the game calls and that can't be had here, on one port of
// 127.0.0.1: a replacement for Amazon SES (SendEmail only) and a stand-in for the game's
// gift-code server. Neither is the real service.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

public class Servers
{
	private const string SES_NAMESPACE = "http://ses.amazonaws.com/doc/2010-12-01/";
	private readonly HttpListener listener = new HttpListener();
	private readonly Dictionary<string, string> keys;
	private readonly List<string[]> codes;
	private readonly HashSet<string> used = new HashSet<string>();

	// keys: access key to secret key; codesFile: lines of product, channel, code and amount.
	public Servers(int port, Dictionary<string, string> keys, string codesFile)
	{
		this.keys = keys;
		codes = File.ReadAllLines(codesFile)
			.Where(line => line.Trim().Length > 0 && !line.StartsWith("#"))
			.Select(line => line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
			.ToList();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
	}

	public static void Main(string[] args)
	{
		int port = 8642;
		Dictionary<string, string> keys = new Dictionary<string, string>();
		string codesFile = Path.Combine(AppContext.BaseDirectory, "codes.txt");
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			switch (args[i])
			{
			case "--port":
				port = int.Parse(args[i + 1]);
				break;
			case "--key":
				string[] pair = args[i + 1].Split(':', 2);
				keys[pair[0]] = pair[1];
				break;
			case "--codes":
				codesFile = args[i + 1];
				break;
			}
		}
		new Servers(port, keys, codesFile).Start();
		Console.WriteLine("servers listening on http://127.0.0.1:" + port + "/");
		Thread.Sleep(Timeout.Infinite);
	}

	public void Start()
	{
		listener.Start();
		new Thread(() =>
		{
			while (listener.IsListening)
			{
				try
				{
					Answer(listener.GetContext());
				}
				catch (HttpListenerException)
				{
				}
				catch (ObjectDisposedException)
				{
				}
			}
		}) { IsBackground = true }.Start();
	}

	public void Stop()
	{
		listener.Close();
	}

	private void Answer(HttpListenerContext context)
	{
		Match gift = Regex.Match(context.Request.Url.AbsolutePath, "^/default/checkcode/index/product_id/([^/]*)/code/([^/]*)/kenh/([^/]*)$");
		int status = 200;
		string body = gift.Success
			? CheckCode(Uri.UnescapeDataString(gift.Groups[1].Value), Uri.UnescapeDataString(gift.Groups[2].Value), Uri.UnescapeDataString(gift.Groups[3].Value))
			: SendEmail(context.Request, ref status);
		byte[] bytes = Encoding.UTF8.GetBytes(body);
		context.Response.StatusCode = status;
		context.Response.ContentType = "text/xml";
		context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		context.Response.Close();
	}

	// Each listed code is good once for its product and channel.
	private string CheckCode(string product, string code, string channel)
	{
		string[] entry = codes.FirstOrDefault(c => c[0] == product && c[1] == channel && c[2] == code);
		lock (used)
		{
			if (entry == null)
			{
				return "<r><error>Gift code " + SecurityElement.Escape(code) + " is not valid</error></r>";
			}
			if (!used.Add(product + "/" + channel + "/" + code))
			{
				return "<r><error>Gift code " + SecurityElement.Escape(code) + " was already used</error></r>";
			}
		}
		Console.WriteLine("gift code " + code + " redeemed: " + entry[3]);
		return "<r><code>" + SecurityElement.Escape(code) + "</code><product>" + product + "</product><amount>" + entry[3] + "</amount></r>";
	}

	// SES's SendEmail: the key and AWS3-HTTPS signature, then the parameters, then the message.
	private string SendEmail(HttpListenerRequest request, ref int status)
	{
		string requestId = Guid.NewGuid().ToString();
		// The Date header is used only for the signature here. SES also rejects a date too far
		// from its own clock.
		string date = request.Headers["Date"];
		Match auth = Regex.Match(request.Headers["X-Amzn-Authorization"] ?? string.Empty, "^AWS3-HTTPS AWSAccessKeyId=([^,]*),Signature=([^,]*)");
		string source = request.QueryString["Source"];
		// Only the first ToAddresses member is read, while SES sends to every listed member.
		string destination = request.QueryString["Destination.ToAddresses.member.1"];
		string subject = request.QueryString["Message.Subject.Data"];
		// A body given only as Message.Body.Html.Data is refused here. SES accepts either an HTML
		// or a text body.
		string text = request.QueryString["Message.Body.Text.Data"];
		string[] error = null;
		if (request.QueryString["Action"] != "SendEmail")
		{
			error = new[] { "400", "InvalidAction", "The action " + request.QueryString["Action"] + " is not valid for this web service." };
		}
		else if (!auth.Success || date == null)
		{
			error = new[] { "403", "MissingAuthenticationToken", "Request is missing Authentication Token" };
		}
		else if (!keys.TryGetValue(auth.Groups[1].Value, out string secret))
		{
			error = new[] { "403", "InvalidClientTokenId", "The security token included in the request is invalid." };
		}
		else if (auth.Groups[2].Value != Sign(secret, date))
		{
			error = new[] { "403", "SignatureDoesNotMatch", "The request signature we calculated does not match the signature you provided." };
		}
		else if (!IsAddress(source))
		{
			error = new[] { "400", "InvalidParameterValue", "Invalid source address: " + source };
		}
		else if (!IsAddress(destination))
		{
			error = new[] { "400", "InvalidParameterValue", "Invalid destination address: " + destination };
		}
		else if (string.IsNullOrEmpty(subject) || string.IsNullOrEmpty(text))
		{
			error = new[] { "400", "InvalidParameterValue", "The message must have a subject and a body." };
		}
		if (error != null)
		{
			status = int.Parse(error[0]);
			Console.WriteLine("SES: " + error[1] + ": " + error[2]);
			return "<ErrorResponse xmlns=\"" + SES_NAMESPACE + "\"><Error><Type>Sender</Type><Code>" + error[1] + "</Code><Message>"
				+ SecurityElement.Escape(error[2]) + "</Message></Error><RequestId>" + requestId + "</RequestId></ErrorResponse>";
		}
		string messageId = Guid.NewGuid().ToString("N");
		Console.WriteLine("SES: message " + messageId + "\nFrom: " + source + "\nTo: " + destination + "\nSubject: " + subject + "\n\n" + text + "\n");
		return "<SendEmailResponse xmlns=\"" + SES_NAMESPACE + "\"><SendEmailResult><MessageId>" + messageId
			+ "</MessageId></SendEmailResult><ResponseMetadata><RequestId>" + requestId + "</RequestId></ResponseMetadata></SendEmailResponse>";
	}

	private static string Sign(string secret, string date)
	{
		using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(secret)))
		{
			return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(date)));
		}
	}

	private static bool IsAddress(string address)
	{
		int at = address?.IndexOf('@') ?? -1;
		return at > 0 && at == address.LastIndexOf('@') && address.IndexOf('.', at) > at + 1 && !address.EndsWith(".") && !address.Contains(' ');
	}
}
