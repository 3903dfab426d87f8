// Stand-in for the game's server: an HttpListener on 127.0.0.1 that answers every service of the
// Shared protocol at /CardRPGServer/<ServiceName> and serves the asset host's files under /Asset/
// (the patch built when it starts, and the files under Asset/).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using Shared;
using Shared.BaseSocketItem;

namespace GameServer
{
	public class Server
	{
		public const string ServicePrefix = "/CardRPGServer/";
		public const string AssetPrefix = "/Asset/";

		private class Service
		{
			public Type Request;
			public Type Response;
			public MethodInfo Handler;
		}

		private readonly Dictionary<string, Service> _services = new Dictionary<string, Service>();
		private readonly XorCipher _cipher = new XorCipher();
		private HttpListener _listener;
		private Dictionary<string, byte[]> _patch;
		private Thread _thread;

		/// <summary>The accounts by LoginId; handlers add and read them (requests are served one at a time).</summary>
		public readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>();
		public int Port { get; private set; }
		/// <summary>The gacha room's WebSocket port that login reports.</summary>
		public int WebSocketPort = 6649;

		/// <summary>The project folder (the one holding Game.sln), where Resources/ and the tables are.</summary>
		public static string RootPath
		{
			get
			{
				var dir = new DirectoryInfo(AppContext.BaseDirectory);
				while (dir != null && !File.Exists(Path.Combine(dir.FullName, "Game.sln")))
				{
					dir = dir.Parent;
				}
				return dir == null ? Directory.GetCurrentDirectory() : dir.FullName;
			}
		}

		public static long NowMs
		{
			get { return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); }
		}

		public Server()
		{
			// Every Request class with a ServiceName, paired with the Response of its namespace.
			foreach (Type type in typeof(JsonDeserializer).Assembly.GetTypes())
			{
				FieldInfo field = type.GetField("ServiceName", BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly);
				if (field == null || field.FieldType != typeof(string) || !typeof(BaseRequest).IsAssignableFrom(type))
				{
					continue;
				}
				Type response = type.Assembly.GetType(type.Namespace + ".Response");
				_services[(string)field.GetValue(null)] = new Service
				{
					Request = type,
					Response = response != null && typeof(BaseResponse).IsAssignableFrom(response) ? response : typeof(BaseResponse),
				};
			}
			// The handlers: static methods marked [Handler] anywhere in this assembly, taking
			// (TheService.Request, Session) and returning a BaseResponse.
			foreach (Type type in typeof(Server).Assembly.GetTypes())
			{
				foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
				{
					if (method.GetCustomAttribute<HandlerAttribute>() == null)
					{
						continue;
					}
					Service service = _services[(string)method.GetParameters()[0].ParameterType.GetField("ServiceName").GetValue(null)];
					if (service.Handler != null)
					{
						throw new InvalidOperationException("Two handlers for one service: " + service.Handler.DeclaringType.Name + "." + service.Handler.Name + " and " + type.Name + "." + method.Name);
					}
					service.Handler = method;
				}
			}
		}

		public void Start(int port)
		{
			Port = port;
			_patch = AssetPatch.Build(Path.Combine(RootPath, "stubs", "GameServer", "Asset", "Patch"));
			_listener = new HttpListener();
			_listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
			_listener.Start();
			_thread = new Thread(Loop) { IsBackground = true, Name = "GameServer" };
			_thread.Start();
		}

		public void Stop()
		{
			if (_listener != null)
			{
				_listener.Close();
				_listener = null;
			}
		}

		private void Loop()
		{
			HttpListener listener = _listener;
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				try
				{
					Serve(context);
				}
				catch (Exception e)
				{
					Console.Error.WriteLine("[GameServer] " + e);
					// A request still in flight when Stop closes the listener has its response disposed.
					try { context.Response.StatusCode = 500; } catch (ObjectDisposedException) { return; }
				}
				try { context.Response.Close(); } catch (ObjectDisposedException) { return; }
			}
		}

		private void Serve(HttpListenerContext context)
		{
			string path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath);
			byte[] body;
			if (path.StartsWith(AssetPrefix))
			{
				string name = path.Substring(AssetPrefix.Length);
				string file = Path.Combine(RootPath, "stubs", "GameServer", "Asset", name);
				if (!_patch.TryGetValue(name, out body))
				{
					if (!File.Exists(file))
					{
						context.Response.StatusCode = 404;
						return;
					}
					body = File.ReadAllBytes(file);
				}
			}
			else if (path.StartsWith(ServicePrefix) && _services.ContainsKey(path.Substring(ServicePrefix.Length)))
			{
				byte[] request;
				using (var memory = new MemoryStream())
				{
					context.Request.InputStream.CopyTo(memory);
					request = memory.ToArray();
				}
				body = Encoding.UTF8.GetBytes(Answer(path.Substring(ServicePrefix.Length), ReadForm(_cipher.DecodeBytes(request))));
				context.Response.ContentType = "application/json";
			}
			else
			{
				context.Response.StatusCode = 404;
				return;
			}
			context.Response.OutputStream.Write(body, 0, body.Length);
		}

		/// <summary>The "&amp;key=value" pairs as the client sends them; a value that is a JSON array becomes a list.</summary>
		public static Dictionary<string, object> ReadForm(string form)
		{
			var fields = new Dictionary<string, object>();
			foreach (string pair in form.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
			{
				int eq = pair.IndexOf('=');
				string key = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
				string value = eq < 0 ? string.Empty : WebUtility.UrlDecode(pair.Substring(eq + 1));
				fields[key] = value.StartsWith("[") ? MiniJSON.Json.Deserialize(value) : value;
			}
			return fields;
		}

		/// <summary>The JSON text answering one request: the service's handler, or the generic answer.</summary>
		public string Answer(string serviceName, IDictionary fields)
		{
			Service service = _services[serviceName];
			object[] parseArgs = { fields, null, true };
			Generic("ParseJsonObject", service.Request, typeof(IDictionary)).Invoke(null, parseArgs);
			var request = (BaseRequest)(parseArgs[1] ?? Activator.CreateInstance(service.Request));

			Account account;
			Accounts.TryGetValue(request.LoginId ?? string.Empty, out account);
			var session = new Session { Server = this, Account = account, ServiceName = serviceName };

			BaseResponse response;
			if (service.Handler != null)
			{
				response = (BaseResponse)service.Handler.Invoke(null, new object[] { request, session });
			}
			else
			{
				response = (BaseResponse)Activator.CreateInstance(service.Response);
				if (IsPayment(serviceName))
				{
					// No billing here: every purchase, receipt and payment stays unpaid.
					response.BaseErrorCode = BaseErrorCode.Fail;
					response.MessageKey = ErrorMessageKey.FAIL.ToString();
				}
			}
			response.ServicePath = serviceName;
			response.ResponseTimeMs = NowMs;
			return (string)Generic("EncodeJsonString", response.GetType(), null).Invoke(null, new object[] { response, true });
		}

		private static bool IsPayment(string serviceName)
		{
			return serviceName.Contains("payment") || serviceName.Contains("receipt") || serviceName.Contains("purchase")
				|| serviceName.Contains("session_ticket");
		}

		private static MethodInfo Generic(string name, Type type, Type firstParameter)
		{
			return typeof(JsonDeserializer).GetMethods(BindingFlags.Public | BindingFlags.Static)
				.First(m => m.Name == name && m.IsGenericMethodDefinition
					&& (firstParameter == null || m.GetParameters()[0].ParameterType == firstParameter))
				.MakeGenericMethod(type);
		}
	}

	/// <summary>Marks a static handler: Response Name(TheService.Request request, Session session).</summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class HandlerAttribute : Attribute
	{
	}

	/// <summary>What a handler gets beside its request: the server, the caller's account (by L, or null) and the service name.</summary>
	public class Session
	{
		public Server Server;
		public Account Account;
		public string ServiceName;
	}

	/// <summary>A handler's refusal: the response failed, with the error key the client shows.</summary>
	public static class Reply
	{
		public static T Refuse<T>(T response, ErrorMessageKey key) where T : BaseResponse
		{
			response.BaseErrorCode = BaseErrorCode.Fail;
			response.MessageKey = key.ToString();
			return response;
		}
	}
}
