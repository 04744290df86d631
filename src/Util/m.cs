using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System.Globalization;


namespace zalvador.Util
{
	public static class m
	{

		public static string[] RunCommandLine(string cmdExe, string arg)
		{
			string[] results = null;

			var psi = new ProcessStartInfo(cmdExe, arg);
			psi.UseShellExecute = false;
			psi.RedirectStandardOutput = true;

			// C:\Windows\System32\cmd.exe
			using (Process p = Process.Start(psi))
			{
				if (p != null)
				{
					// <pathname> の項目数: 3 
					//	 <pathname>\file1
					//	 <pathname>\file2
					//	 <pathname>\file3
					results = p.StandardOutput.ReadToEnd().Split('\n');
					p.WaitForExit();
				}
			}

			return results ?? Array.Empty<string>();
		}

		public static int ToEpochSeconds(this DateTime dttm)
		{
			DateTime zero = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			TimeSpan time = dttm.ToUniversalTime() - zero;
			return (int)time.TotalSeconds;
		}

		public static long ToEpochMilliseconds(this DateTime dttm)
		{
			DateTime zero = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			TimeSpan time = dttm.ToUniversalTime() - zero;
			return (long)time.TotalMilliseconds;
		}

		public static long ToUniqueId(this DateTime dttm)
		{
			DateTime zero = new DateTime(2021, 3, 16, 0, 0, 0, DateTimeKind.Utc);
			TimeSpan time = dttm.ToUniversalTime() - zero;
			return (long)time.TotalMilliseconds;
		}

		public static DateTime Now()
		{
			return DateTime.Now;
		}

		public static long ToSecondsSince1970(this DateTime now)
		{
			return (long)(now - new DateTime(1970, 1, 1, 0, 0, 0)).TotalSeconds;
		}
		public static DateTime FromMillisecondSince1970(this long now)
		{
			return new DateTime(1970, 1, 1, 0, 0, 0) + TimeSpan.FromMilliseconds(now);
		}
		public static DateTime FromSecondsSince1970(this long now)
		{
			return new DateTime(1970, 1, 1, 0, 0, 0) + TimeSpan.FromSeconds(now);
		}
		public static long ToMillisecondSince1970(this DateTime now)
		{
			return (long)(now - new DateTime(1970, 1, 1, 0, 0, 0)).TotalMilliseconds;
		}


		public const bool IsCustomerBuild =
			#if CUSTOMER
				true;
			#else
				false;
			#endif

		public const bool IsDebugger =
			#if DEBUG
				true;
			#else
				false;
			#endif

		public const bool IsRodPc =
			#if ROD
				true;
			#else
				false;
			#endif

		public const bool IsRodDebug =
			#if RODD
				true;
			#else
				false;
			#endif

		private const int HASH_CODE_START = 5831;
		private const int HASH_CODE_FACTOR = 1566083941;
		private const int HASH_CODE_SHIFT = 5;

		private const int MIN_STORED_CHAR = 32;
		private const int MAX_STORED_CHAR = 126;
		private const int STORED_OFFSET = 61;
		private const int STORED_RANGE = 94;

		private static readonly SHA1CryptoServiceProvider SHA1 = new SHA1CryptoServiceProvider();

		public static AssemblyName EntryAssemblyName { get; } =
			Assembly.GetEntryAssembly()?.GetName();

		public static Version EntryAssemblyVersion { get; } =
			Assembly.GetEntryAssembly()?.GetName().Version ?? new Version();

		public static string PROGRAM_TITLE = Application.ProductName;

		public static FileInfo ExeFile { get; } =
			new FileInfo(Assembly.GetEntryAssembly()?.Location ?? Environment.CurrentDirectory);

		public static DirectoryInfo ExeDir { get; } = ExeFile.Directory;

		public static string Version { get; } = $"{EntryAssemblyVersion}";

		private static string s_source = null;

		public static async Task WriteCrcFileAsync(FileInfo outfile, long crc, CancellationToken ct)
		{
			using (StreamWriter sw = new StreamWriter(outfile.FullName))
			{
				await sw.WriteAsync(crc.ToString());
			}
			outfile.Refresh();
		}

		public static async Task WriteStringFileAsync(FileInfo outfile, string text, CancellationToken ct)
		{
			text = text ?? string.Empty;

			using (StreamWriter sw = new StreamWriter(outfile.FullName))
			{
				await sw.WriteAsync(text);
			}

			outfile.Refresh();
		}

		public static async Task WriteStringFileIfDifferentAsync(FileInfo outfile, string text, long textCrc, CancellationToken ct)
		{
			text = text ?? string.Empty;

			if (outfile.Exists)
			{
				if (await outfile.ToCsumAsync(ct) == textCrc)
				{
					return;
				}
			}
			await WriteStringFileAsync(outfile, text, ct);
		}

		public static async Task<string> ReadStringFileAsync(FileInfo fileToRead, CancellationToken ct)
		{
			using (StreamReader sr = new StreamReader(fileToRead.FullName))
			{
				return await sr.ReadToEndAsync();
			}
		}

		public const string MANIFEST_EXT = ".manifest";
		public const string INSTALLATION_MANIFEST_EXT = ".imanifest";
		public const string CRC_EXT = ".crc";

		public const string CALLED_FROM_GAME = "game_kara";

        public const string LOG_FOLDER = "Logs";

		public const string SPI_KEY = "116F1E54-2BAB-4D5D-B4A5-24E66AD9E381";

		public const string ACTIVE_MANIFEST_FILE = "manifest_active.txt";

		public const string SETTINGS_MANIFEST_FILE = "settings.manifest";
		public const string SETTINGS_TEST_MANIFEST_FILE = "settings_test.manifest";
		public const string SETTINGS_CRC_FILE = "settings.crc";
		public const string SETTINGS_TEST_CRC_FILE = "settings_test.crc";

		public const string DIFF_STORAGE_FOLDER = "Diff";

		public const string ACTIVE_INFORMATION_FILE = "active_information.txt";

		public const string REMOTE_DIFF_FOLDER = "vers/{0}/Diff";

		public static bool testMode = File.Exists("ZALVADOR_Master_Test_File");

		public static string PathCombine(string dir, params string[] paths) =>
			BuildPath(dir, paths, StringBuilderCache.Use().Value).ToString();

		public static string PathCombine(string dir, char dirSep, params string[] paths) =>
			BuildPath(dir, paths, StringBuilderCache.Use().Value, dirSep).ToString();

		public static string PathCombine(DirectoryInfo dir, params string[] paths) =>
			PathCombine(dir?.FullName, paths);

		public static string PathCombine(Uri uri, params string[] paths) =>
			PathCombine(uri.AbsoluteUri, paths);

		public static FileInfo FileCombine(string dir, params string[] paths) =>
			new FileInfo(PathCombine(dir, paths));

		public static FileInfo FileCombine(DirectoryInfo dir, params string[] paths) =>
			FileCombine(dir?.FullName, paths);

		public static DirectoryInfo DirCombine(string dir, params string[] paths) =>
			new DirectoryInfo(BuildPath(dir, paths, StringBuilderCache.Use().Value).AppendPath(string.Empty).ToString());

		public static DirectoryInfo DirCombine(DirectoryInfo dir, params string[] paths) =>
			DirCombine(dir?.FullName, paths);

		public static string NetCombine(string dir, params string[] paths) =>
			BuildPath(dir, paths, StringBuilderCache.Use().Value, '/').ToString();
		public static Uri UriCombine(string uri, params string[] paths) =>
			new Uri(NetCombine(uri, paths));

		public static Uri UriCombine(DirectoryInfo uri, params string[] paths) =>
			UriCombine(uri.FullName, paths);

		public static Uri UriCombine(Uri uri, params string[] paths) =>
			UriCombine(uri.AbsoluteUri, paths);

		private static StringBuilder BuildPath(string dir, IReadOnlyList<string> paths, StringBuilder sb, char dirSep = '\0')
		{
			dirSep = dirSep > '\0' ? dirSep : Path.DirectorySeparatorChar;
			char altDirSep = dirSep == '/' ? '\\' : '/';

			dir = dir ?? ".";
			sb.Append(dir);

			if (paths != null && paths.Count > 0)
			{
				for (int i = 0; i < paths.Count; i++)
				{
					string p = paths[i];
					if (string.IsNullOrWhiteSpace(p))
					{
						continue;
					}

					bool d = sb.Tail() == dirSep || sb.Tail() == altDirSep, f = p[0] == dirSep || p[0] == altDirSep;
					int start = sb.Length;
					if (!d && !f)
					{
						sb.AppendPath(p);
					}
					else
					{
						if (d && f && i > 0)
						{
							--sb.Length;
						}
						start = sb.Length;
						sb.Append(p);
					}

					for (int j = start; j < sb.Length; j++)
					{
						if (sb[j] == altDirSep)
						{
							sb[j] = dirSep;
						}
					}
				}
			}

			while (sb.Tail() == dirSep)
			{
				--sb.Length;
			}

			return sb;
		}
		public static void SetSourceDir([CallerFilePath] string caller = null)
		{
		}

		public static string TempPath =>
			 Path.GetTempPath();
		public static DirectoryInfo CreateTempDir(string folder)
		{
			DirectoryInfo DIR_TempBase = DirCombine(TempPath, "ssbl{9F1D33CE-4AD4-4EA9-859F-0107C7D94263}", folder);
			DIR_TempBase.CreateDirectoryTree();
			return DIR_TempBase;
		}

		public static void CreateDirectoryTree(this DirectoryInfo di)
		{
			if (di == null || di.Exists)
			{
				return;
			}
			di.Parent.CreateDirectoryTree();
			di.Create();
		}

		public static bool DeleteEmptyTrees(this DirectoryInfo di)
		{
			if (di == null || !di.Exists)
			{
				return true;
			}
			bool empty = true;
			foreach (DirectoryInfo d in di.GetDirectories())
			{
				empty &= d.DeleteEmptyTrees();
			}

			if (empty && !di.EnumerateFiles().Any())
			{
				di.Delete();
				return true;
			}
			return false;
		}

		public static void DeleteDirectoryContents(this DirectoryInfo di)
		{
			if (di == null || !di.Exists)
			{
				return;
			}

			foreach (DirectoryInfo d in di.GetDirectories())
			{
				d.DeleteDirectoryContents();
				d.Delete();
			}

			foreach (FileInfo f in di.GetFiles())
			{
				f.Delete();
			}
		}

		public static bool DeleteDirectoryContents(this DirectoryInfo di, IWin32Window parent, bool deleteThisDir = false)
		{
			bool retIgnore = false;

			foreach (DirectoryInfo d in di.GetDirectories())
			{
				retIgnore |= d.DeleteDirectoryContents(parent, true);
			}

			foreach (FileInfo f in di.GetFiles())
			{
				retIgnore |= f.DeleteWithRetryIgnore(parent);
			}

			retIgnore |= di.GetFileSystemInfos().Length > 0;

			if (deleteThisDir && !retIgnore)
			{
				di.Delete();
			}

			return retIgnore;
		}

		public static bool DeleteWithRetryIgnore(this FileInfo fi, IWin32Window parent, bool disableIgnore = false)
		{
			for (bool retry = true; retry;)
			{
				retry = false;
				try
				{
					if (fi.IsReadOnly)
					{
						fi.IsReadOnly = false;
					}

					fi.Delete();

					return false;
				}
				catch (Exception ex)
				{
					DialogResult result = ShowMessageBox(parent,
						$"{ex.Message}\n[{ex.GetType().Name}]",
						disableIgnore ? MessageBoxButtons.RetryCancel : MessageBoxButtons.AbortRetryIgnore
					);

					if (result == DialogResult.Retry)
					{
						retry = true;
					}
					else if (result == DialogResult.Cancel || result == DialogResult.Abort)
					{
						throw new OperationCanceledException(ex.Message, ex);
					}
				}
			}
			return true;
		}

		public static FileStream OpenRead(FileSystemInfo fi) =>
			new FileStream(fi.FullName, FileMode.Open, FileAccess.Read, FileShare.Read, 4096, FileOptions.RandomAccess);

		public static FileStream OpenWrite(FileSystemInfo fi) =>
			new FileStream(fi.FullName, FileMode.Create, FileAccess.ReadWrite, FileShare.Read, 4096, FileOptions.RandomAccess);

		public static char Tail(this StringBuilder sb, int index = 1)
		{
			if (sb == null || sb.Length == 0)
			{
				return '\0';
			}

			if (index > 0)
			{
				return index <= sb.Length ? sb[sb.Length - index] : '\0';
			}

			index = -index;
			return index < sb.Length ? sb[index] : '\0';
		}

		public static StringBuilder AppendPath(this StringBuilder sb, string path)
		{
			if (path == null)
			{
				return sb;
			}

			if (path.Length > 0 && path[0] == Path.DirectorySeparatorChar)
			{
				while (sb.Tail() == Path.DirectorySeparatorChar)
				{
					--sb.Length;
				}
			}
			else if (sb.Length > 0 && sb.Tail() != Path.DirectorySeparatorChar)
			{
				sb.Append(Path.DirectorySeparatorChar);
			}
			sb.Append(path);
			return sb;
		}

		public static char Tail(this string text, int index = 1)
		{
			if (string.IsNullOrEmpty(text))
			{
				return '\0';
			}

			if (index > 0)
			{
				return index <= text.Length ? text[text.Length - index] : '\0';
			}

			index = -index;
			return index < text.Length ? text[index] : '\0';
		}

		public static int ToHashCode(this string str, bool asLower = false, bool useStableHashCode = false)
		{
			// Implement this instead of using String.GetHashCode() because the latter's behavior changes
			// depending on the architecture. We must have a consistent hash code so the same string will always
			// produce the same program id.
			if (str == null)
			{
				return 0;
			}
			else if (useStableHashCode)
			{
				if (!asLower)
				{
					return ToStableHashCode(str.Length, (i) => str[i], (i) => str[i]);
				}
				else
				{
					return ToStableHashCode(str.Length, (i) => str[i], (i) => char.ToLower(str[i]));
				}
			}
			else if (!asLower || str.Length == 0)
			{
				return str.GetHashCode();
			}
			else
			{
				return str.ToLower().GetHashCode();
			}
		}

		public static int ToHashCode(this StringBuilder str, bool asLower = false, bool useStableHashCode = false)
		{
			// Implement this instead of using String.GetHashCode() because the latter's behavior changes
			// depending on the architecture. We must have a consistent hash code so the same string will always
			// produce the same program id.
			if (str == null)
			{
				return 0;
			}
			else if (useStableHashCode)
			{
				if (!asLower)
				{
					return ToStableHashCode(str.Length, (i) => str[i], (i) => str[i]);
				}
				else
				{
					return ToStableHashCode(str.Length, (i) => str[i], (i) => char.ToLower(str[i]));
				}
			}
			else if (!asLower || str.Length == 0)
			{
				return str.ToString().GetHashCode();
			}
			else
			{
				return str.ToString().ToLower().GetHashCode();
			}
		}

		public static int ToStableHashCode(int length, Func<int, char> getChar, Func<int, char> getHashChar)
		{
			if (length == 0)
			{
				return 1;
			}

			int hash1 = HASH_CODE_START;
			int hash2 = hash1;

			for (int i = 0; i < length; i += 2)
			{
				if (getChar(i) == 0)
				{
					break;
				}

				hash1 = ((hash1 << HASH_CODE_SHIFT) + hash1) ^ getHashChar(i);

				if (i == length - 1 || getChar(i + 1) == 0)
				{
					break;
				}

				hash2 = ((hash2 << HASH_CODE_SHIFT) + hash2) ^ getHashChar(i + 1);
			}
			return hash1 + (hash2 * HASH_CODE_FACTOR);
		}

		public static long ToCsum(this string text)
		{
			byte[] hash = SHA1.ComputeHash(Encoding.UTF8.GetBytes(text));

			long sum = 0;

			for (int i = 0; i < 4; i++)
			{
				sum *= 256;
				sum += hash[i];
			}

			return sum;
		}

		public static long ToCsum(this FileInfo fi)
		{
			if (!fi.Exists)
			{
				return 0;
			}

			byte[] hash = SHA1.ComputeHash(File.ReadAllBytes(fi.FullName));

			long sum = 0;

			for (int i = 0; i < 4; i++)
			{
				sum *= 256;
				sum += hash[i];
			}

			return sum;
		}

		public static async Task<long> ToCsumAsync(this FileInfo fi, CancellationToken ct)
		{
			if (!fi.Exists)
			{
				return 0;
			}

			byte[] buff = null;

			using (var fs = new FileStream(fi.FullName, FileMode.Open, FileAccess.Read, FileShare.Read, 4096, useAsync: true))
			{
				buff = new byte[fs.Length];

				int offset = 0;
				while (fs.Position < fs.Length)
				{
					offset += await fs.ReadAsync(buff, offset, buff.Length - offset, ct);
				}
			}

			byte[] hash = SHA1.ComputeHash(buff);

			long sum = 0;

			for (int i = 0; i < 4; i++)
			{
				sum *= 256;
				sum += hash[i];
			}

			return sum;
		}


		public static void ToShortDesc(this Exception ex, StringBuilderCache.Inst sb)
		{
			var ex2 = ex;
			string awaiterTypeName = typeof(TaskAwaiter).FullName;
			int stackCount = 0;

			while (ex2 != null)
			{
				sb.Value.AppendLine("==== [ " + ex2.GetType().Name + " ] " + ex2.Message + " ====");

				// #no-localize #keep-trim-stacktrace-path
				foreach (string stack in ex2.StackTrace.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
				{
					string stack2 = stack;
					if (stack2.StartsWith("   at ") || stack2.StartsWith("   場所 "))
					{
						// #no-localize #keep-trim-stacktrace-path
						stack2 = stack2.Remove(0, "   at ".Length);
						if (!stack2.StartsWith(awaiterTypeName, StringComparison.OrdinalIgnoreCase))
						{
							string[] parts = stack2.Split(new string[] { " in ", " 場所 " }, 2, StringSplitOptions.RemoveEmptyEntries);
							if (parts.Length == 1)
							{
								// #no-localize #keep-trim-stacktrace-path
								sb.Value.Append("  #").Append(++stackCount).Append(" > ").AppendLine(stack2);
							}
							else
							{
								string p = parts[0], f = parts[1];
								if (s_source != null && f.StartsWith(s_source, StringComparison.OrdinalIgnoreCase))
								{
									// #no-localize #keep-trim-stacktrace-path
									f = f.Remove(0, s_source.Length);
								}

								sb
								.Append("  #")
								.Append(++stackCount)
								.Append(" > ")
								.Append(f)
								.Append(" ----- ")
								.Append(p)
								.Append(Environment.NewLine);
							}
						}
					}
					else if (!stack2.StartsWith("--- "))
					{
						sb
						.Append("  #")
						.Append(++stackCount)
						.Append(" > ")
						.Append(stack2)
						.Append(Environment.NewLine);
					}
				}

				ex2 = ex2.InnerException;
			}
		}

		public static string SizeToShortDesc(long value, byte dec = 0)
		{
			string ff = "N" + dec.ToString();
			double v = value;
			return
				(value < 1000L) ? value.ToString() + " b " :
				(value < 1000000L) ? (v / 1000D).ToString(ff) + " kb" :
				(value < 1000000000L) ? (v / 1000000D).ToString(ff) + " mb" :
				(value < 1000000000000L) ? (v / 1000000000D).ToString(ff) + " gb" :
				(value < 1000000000000000L) ? (v / 1000000000000D).ToString(ff) + " tb" :
				value.ToString() + " b";
		}

		public static string DurationToShortDesc(TimeSpan value, byte dec = 0)
		{
			string ff = "N" + dec.ToString();
			return
				(value.TotalMilliseconds < 1000) ? value.TotalMilliseconds.ToString(ff) + " ms" :
				(value.TotalSeconds < 60) ? value.TotalSeconds.ToString(ff) + " sec" :
				(value.TotalMinutes < 60) ? value.TotalMinutes.ToString(ff) + " min" :
				(value.TotalHours < 60) ? value.TotalHours.ToString(ff) + " hr" :
				value.TotalDays.ToString(ff) + " days";
		}

		public static bool IsValidMailCode(this string code)
		{
			return !string.IsNullOrWhiteSpace(code) && code.Length == 4 && long.TryParse(code, out long num) ?
				num >= 0L && num <= 9999L :
				false;
		}

		public static bool IsValidPassword(this string password)
		{
			if (string.IsNullOrWhiteSpace(password))
			{
				return false;
			}

			try
			{
				if (Regex.IsMatch(password, "[^0-9a-zA-Z]"))
				{
					return false;
				}
			}
			catch (RegexMatchTimeoutException) // #no-localize
			{
				return false;
			}

			return password.Length >= 8;
		}

		public static bool IsValidNameKana(this string namekana)
		{
			try
			{
				if (!System.Text.RegularExpressions.Regex.IsMatch(namekana, @"^\p{IsKatakana}*$"))
				{
					return false;
				}
			}
			catch (System.Text.RegularExpressions.RegexMatchTimeoutException) // #no-localize
			{
				return false;
			}
			return true;
		}

		public static bool IsValidEmail(this string email)
		{
			// early tests fail if email is null or whitespace or empty
			if (string.IsNullOrWhiteSpace(email))
				return false;

			try
			{
				// Normalize the domain
				email = Regex.Replace(email, @"(@)(.+)$", DomainMapper,
									  RegexOptions.None, TimeSpan.FromMilliseconds(200));
			}
			catch (RegexMatchTimeoutException) // #no-localize
			{
				return false;
			}
			catch (ArgumentException) // #no-localize
			{
				return false;
			}

			try
			{
				return Regex.IsMatch(email,
					@"^[^@\s]+@[^@\s]+\.[^@\s]+$",
					RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(250));
			}
			catch (RegexMatchTimeoutException) // #no-localize
			{
				return false;
			}

			string DomainMapper(Match match)
			{
				var idn = new IdnMapping();
				string domainName = idn.GetAscii(match.Groups[2].Value);
				return match.Groups[1].Value + domainName;
			}
		}

		public static bool LogException(Exception ex, IWin32Window parent)
		{
			if (ex == null)
			{
				return false;
			}

			_ = ShowMessageBox(parent, ex, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			return true;
		}

		private static RetryQueryResult LogExceptionRetry(Exception ex, IWin32Window parent)
		{
			if (ex == null)
			{
				return RetryQueryResult.Cancel;
			}

			var result = ShowMessageBox(parent, ex, MessageBoxButtons.RetryCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
			if (result != DialogResult.Retry)
			{
				return RetryQueryResult.Cancel;
			}

			return RetryQueryResult.Retry;
		}

		public static Func<IWin32Window, Exception, MessageBoxButtons, DialogResult> ErrorDialog { get; set; } = null;
		public static Func<IWin32Window, string, MessageBoxButtons, DialogResult> MessageDialog { get; set; } = null;
		public static Func<IWin32Window, string, MessageBoxButtons, DialogResult> ErrorMessage { get; set; } = null;

		public static DialogResult ShowMessageBox(IWin32Window parent, Exception ex, MessageBoxButtons buttons,
			MessageBoxIcon icon = MessageBoxIcon.Asterisk, MessageBoxDefaultButton defaults = MessageBoxDefaultButton.Button1)
		{
			using (var sb = StringBuilderCache.Use())
			{
				ex.ToShortDesc(sb);
			}

			DialogResult dr;
			if (ErrorDialog != null)
			{
				dr = ErrorDialog(parent, ex, buttons);
			}
			else
			{
				string caption = GlobalValues.GetWindowTitle();

				if (ex is JsonReaderException rex)
				{
					dr = MessageBox.Show(parent, rex.Message, caption, buttons, icon, defaults);
				}
				else
				{
					using (var sb = StringBuilderCache.Use())
					{
						ex.ToShortDesc(sb);
						dr = MessageBox.Show(parent, sb.ToString(), caption, buttons, icon, defaults);
					}
				}
			}

			return dr;
		}

		public static DialogResult ShowMessageBox(IWin32Window parent, string message, MessageBoxButtons buttons,
			MessageBoxIcon icon = MessageBoxIcon.Asterisk, MessageBoxDefaultButton defaults = MessageBoxDefaultButton.Button1)
		{
			DialogResult dr;

			if (ErrorDialog != null)
			{
				dr = MessageDialog(parent, message, buttons);
			}
			else if (ErrorMessage != null)
			{
				dr = ErrorMessage(parent, message, buttons);
			}
			else
			{
				dr = MessageBox.Show(parent, message, GlobalValues.GetWindowTitle(), buttons, icon, defaults);
			}

			return dr;
		}

		public static RetryQueryResult RetrySection(IWin32Window parent, Action section)
		{
			RetryQueryResult rqr;
			do
			{
				rqr = RetryQueryResult.NoError;
				try
				{
					section();
				}
				catch (OperationCanceledException) // #no-localize
				{
					rqr = RetryQueryResult.Cancel;
				}
				catch (Exception ex)  // #no-localize
				{
					rqr = LogExceptionRetry(ex, parent);
				}
			}
			while (rqr == RetryQueryResult.Retry);
			return rqr;
		}

		public static async Task<RetryQueryResult> RetrySectionAsync(IWin32Window parent, Func<Task> section)
		{
			RetryQueryResult rqr;
			do
			{
				rqr = RetryQueryResult.NoError;
				try
				{
					await section();
				}
				catch (OperationCanceledException) // #no-localize
				{
					rqr = RetryQueryResult.Cancel;
				}
				catch (UnauthorizedAccessException ex) // 管理者権限なし
				{
					MessageDialog(parent, UNAUTHORIZED_ACCESS_MESSAGE, MessageBoxButtons.OK);
					rqr = RetryQueryResult.Cancel;
					Program.Exit(Program.MakeErrCode(ReturnCodes.Exception, ex.Message));
				}
				catch (Exception ex)  // #no-localize
				{
					rqr = LogExceptionRetry(ex, parent);
				}
			}
			while (rqr == RetryQueryResult.Retry);
			return rqr;
		}

		/// <summary>
		/// 指定されたパスのドライブの空き容量が、指定された容量より少ない場合は再試行を促すメッセージを表示
		/// </summary>
		public static DialogResult FreeSpaceCheck(IWin32Window parent, string path, long required)
		{
			for (bool retry = true; retry;)
			{
				retry = false;
				string drive = Path.GetPathRoot(path);
				if (string.IsNullOrWhiteSpace(drive) || !char.IsLetter(drive[0]))
				{
					return DialogResult.OK;
				}

				DriveInfo driveInfo = new DriveInfo(drive);
				long available = driveInfo.AvailableFreeSpace;
				long needed = required - available;

				if (needed < 0)
				{
					return DialogResult.OK;
				}

				string unit;
				long neededAmount;

				unit = "MB";
				neededAmount = needed / (1000 * 1000);
				neededAmount = Math.Max(neededAmount, 1);

				if (neededAmount > 1000)
				{
					unit = "GB";
					neededAmount /= 1000;
				}

				string text = string.Format("空き容量が不足しています。\nあと {0} {1:N2} {2} の空き領域が必要です。\n不要になったファイルやアプリを削除してから、もう一度お試しください。",
					drive, neededAmount, unit);

				var result = ShowMessageBox(parent, text, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

				if (result == DialogResult.Cancel)
				{
					return DialogResult.Cancel;
				}
				else if (result == DialogResult.Retry)
				{
					retry = true;
				}
			}
			return DialogResult.OK;
		}

		public static void RestoreSizePosition(Form form, Size size, Point location, FormWindowState state)
		{
			if (size.Width != 0 && size.Height != 0)
			{
				form.WindowState = state;
				if (form.WindowState == FormWindowState.Minimized)
				{
					form.WindowState = FormWindowState.Normal;
				}

				form.Location = location;
				form.Size = size;
			}
		}

		public static (Size, Point, FormWindowState) GetSizePosition(Form form)
		{
			bool nm = form.WindowState == FormWindowState.Normal;
			var size = nm ? form.Size : form.RestoreBounds.Size;
			var location = nm ? form.Location : form.RestoreBounds.Location;
			FormWindowState state = form.WindowState;
			return (size, location, state);
		}

		public static string ToStoredString(this string unstored, byte seed)
		{
			char[] temp = new char[unstored.Length + 1];
			temp[temp.Length - 1] = (char)((seed % STORED_RANGE) + MIN_STORED_CHAR);

			for (int i = 0; i < unstored.Length; i++)
			{
				int c = unstored[i];
				if (c >= MIN_STORED_CHAR && c <= MAX_STORED_CHAR)
				{
					c = c - MIN_STORED_CHAR + (temp.Length - i) + STORED_OFFSET + seed;
					while (c > STORED_RANGE)
					{
						c -= STORED_RANGE;
					}
					c += MIN_STORED_CHAR;
				}
				temp[i] = (char)c;
			}
			return new string(temp);
		}

		public static string FromStoredString(this string stored)
		{
			if (string.IsNullOrWhiteSpace(stored))
			{
				return stored;
			}

			char[] temp = new char[stored.Length - 1];
			int deltaseed = stored[stored.Length - 1] - MIN_STORED_CHAR;

			for (int i = 0; i < temp.Length; i++)
			{
				int c = stored[i];
				if (c >= MIN_STORED_CHAR && c <= MAX_STORED_CHAR)
				{
					c = c - MIN_STORED_CHAR - (stored.Length - i) - STORED_OFFSET - deltaseed;
					while (c < 0)
					{
						c += STORED_RANGE;
					}
					c += MIN_STORED_CHAR;
				}
				temp[i] = (char)c;
			}
			return new string(temp);
		}

		[Conditional("MLOG")]
		public static void Log(string text)
		{
		}

		[Conditional("MLOG")]
		public static void Log(Exception ex, string text = null)
		{
			if (ex == null)
			{
				return;
			}
		}

		public const int MINIMUM_DELTA_PERCENT = 80;
		public const int MINIMUM_DELTA_SIZE = 1000 * 1000;
		public const int MAXIMUM_DELTA_SIZE = 300 * 1000 * 1000;

		public const string DOWNLOAD_ONLY_LAUNCHER_FTP_CONNECTION_INI_FILENAME = "rl.ini";
		public const string DOWNLOAD_ONLY_GAME_FTP_CONNECTION_INI_FILENAME = "rg.ini";

		public const string HAI_TEXT = "はい";
		public const string IIE_TEXT = "いいえ";
		public const string CLOSE_TEXT = "閉じる";
		public const string RETRY_TEXT = "リトライ";
		public const string CANCEL_TEXT = "キャンセル";
		public const string IGNORE_TEXT = "スキップ";
		public const string OK_TEXT = "OK";
		public const string LOGIN_TEXT = "ログイン";
		public const string CHECK_LICENSE_TEXT = "認証";
		public const string CHECK_FILES_TEXT = "チェック";
		public const string PLAY_TEXT = "起動";
		public const string REG_TEXT = "登録";
		public const string FILTER_TEXT = "フィルター";
		public const string SORT_TEXT = "並び替え";
		public const string OPEN_LOG_TEXT = "ログを開く";
		public const string UNAUTHORIZED_ACCESS_MESSAGE =
			"実行するには管理者権限が必要です。\n" +
			"権限が不足している場合は、システム管理者に問い合わせください。";

		public const string CONFIG_NAME = "Release";// = Debug or Release
		public const string TARGET_NAME = "Customer";// = Rod(old) or Customer

		public const string SUPPORT_WEB_URL = "https://www.launcher-support.example/support/";

		public const string PURCHASE_DATE_REGKEY = "PurchaseDate"; //購入日時
		public const string UPDATE_DATE_REGKEY = "UpdateDate"; //前回最新更新日時
		public const string LICENSE_REGKEY = "ライセンスキー";
		public const string LICENSE_IP_REGKEY = "ConnectIp"; // 接続先
		public const string LAUNCHER_EXE_REGKEY = "LauncherExe";

		public const Formatting JSON_FORMAT = Formatting.None;
		public const string TASK_CANCELLED = "Task cancelled";
	}
}
