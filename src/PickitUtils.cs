global using JalvabexUtils = PickitUtils;
using System;
using System.Text;
using System.IO;
using System.Linq;
using System.Xml;
using System.Globalization;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Collections.Generic;

using UnityEngine;
using GarsaVik.Notifications;
using GarsaVik.HTTPService;

public static class PickitUtils
{
	public enum Validation
	{
		NONE = 0,
		EMAIL,
		PASSWORD
	}
	#region Constants
	public const int MAX_NAME_SIZE = 7;
	#endregion
	#region OS_Exceptional_Methods
	private class DateComparisonResult
	{
		/// <summary>
		/// These match the signs DateTime.CompareTo returns.
		/// </summary>
		public const int Earlier = -1;//Earlier
		public const int Later = 1;//Later
		public const int Same = 0;//Same
	}
 
	/// <summary>
	/// StringWriter reports UTF-16 by default, and XmlSerializer writes that into the XML
	/// declaration. Overriding Encoding makes the declaration say utf-8.
	/// </summary>
	public sealed class Utf8StringWriter : StringWriter
	{
		public override Encoding Encoding
		{
			get { return Encoding.UTF8; }
		}
	}

	static AndroidJavaObject activityContext;
	static AndroidJavaClass activityClass;
	#endregion
	public static string ReadFileFromPersistant(string filePath)
	{
		if (filePath == null || filePath.Length <= 0)
		{
			return null;
		}
		return File.ReadAllText(filePath);
	}
	public static bool IsFileExist(string filePath)
	{
		if(filePath == null || filePath.Length <=0)
		{
			return false;
		}
		// A missing file is created empty, and Close releases the handle File.Create opens. So
		// this returns true for any path that can be created.
		if(!File.Exists(filePath))
		{
			File.Create(filePath).Close();
		}
		if(File.Exists(filePath))
		{
			return true;
		}
		return false;
	}
	public static bool Write(string file, string log,bool overWrite = false)
	{
		// An empty log returns false without touching the file.
		if(file == null || file.Length <= 0 ||	log == null || log.Length <= 0)
		{
			return false;
		}
		// Overwrite writes no trailing newline, while append adds a line break after each entry.
		if(overWrite)
		{
			File.WriteAllText(file, log);
		}
		else
		{
			using (StreamWriter sw = File.AppendText (file)) 
			{
				sw.WriteLine (log);
			}
		}
		return true;
	}

	public static string WrapText(this string dispName, int stringLength )
	{
		int MAX = MAX_NAME_SIZE;
		// A length of zero or less falls back to MAX_NAME_SIZE.
		if(stringLength > 0)
		{
			MAX = stringLength;
		}
		dispName = dispName==null?string.Empty:dispName;
		// Longer names keep MAX-1 characters plus "..", giving MAX+1 characters. With MAX 7,
		// "Jonathan" becomes "Jonath..". Null becomes empty.
		dispName = dispName.Length <= MAX ? dispName : dispName.Substring (0, MAX - 1) + "..";
		return dispName;
	}
	public static string NumberAbbreviation(int num, bool smallCase)
	{
		string val = string.Empty;
		// Negatives give an empty string. 0 and every value from 4 up, including 11 to 13, take
		// the ABBREVIATION_FOURTH suffix.
		if(num >= 0)
		{
			switch(num)
			{
			case 1:
				val = Localization.Get( "ABBREVIATION_FIRST");
				break;
			case 2:
				val = Localization.Get( "ABBREVIATION_SECOND");
				break;
			case 3:
				val =  Localization.Get( "ABBREVIATION_THIRD");
				break;
			default:
				val =  Localization.Get( "ABBREVIATION_FOURTH");
				break;
			}
			val = num.ToString () + val;
			if(smallCase)
			{
				val = val.ToLower();
			}
			return val;
		}
		return string.Empty;
	}
	public static void ShowAndHideStatusWindow(GameObject progressWindow, bool status)
	{							       
		if(progressWindow != null)
		{
			try 
			{
				// FindGameObjectWithTag throws UnityException for an undefined tag. The catch
				// keeps the window toggle below from being skipped.
				GameObject windowTitle = GameObject.FindGameObjectWithTag("ProgressScreenTitle");
				if(windowTitle != null)
				{
					UILabel title = windowTitle.GetComponent<UILabel> ();
					title.text = Localization.Get ( "STATUS_DIALOG_TITLE_LOADING");
				}
				GameObject windowBody = GameObject.FindGameObjectWithTag("ProgressScreenBody");
				if(windowBody != null)
				{
					UILabel subTitle = windowBody.GetComponent<UILabel> ();
					subTitle.text = Localization.Get ( "COMMON_MESSAGE_PLEASE_WAIT");
				}
			} 
			catch(UnityException e) 
			{
				Log(e.StackTrace);
			}
			progressWindow.SetActive(status); 
			FreezeUI(status);
		}
	}
	public static void FreezeUI(bool flag)
	{
	}
	#region Date_Time_APIs
        
    /// <summary>
    /// True when utcTime, converted to local time, is at or before dateTime. Any negative CompareTo
    /// result counts.
    /// </summary>
    public static bool IsExpired(this DateTime dateTime, long utcTime)
    {
        DateTime localTime = ConvertUTCToLocalTime(utcTime);
        int result = localTime.CompareTo(dateTime);
        if (result < (int)DateComparisonResult.Same || (result == (int)DateComparisonResult.Same))
        {
            return true;
        }
        return false;
    }
        
	/// <summary>
	/// extract the difference time between two dates.(result value can be negative)
	/// </summary>
	/// <returns> difference between time1 and time2 </returns>
	/// <param name="time1">Time1.</param>
	/// <param name="time2">Time2.</param>
	public static double getDateTimeDiff(DateTime time1, DateTime time2)
	{
		int result = time1.CompareTo(time2);
		double elappsedTime = 0; 
		// Both non-zero branches subtract the earlier time from the later, so the value returned
		// is never negative.
		switch(result)
		{
		case (int)DateComparisonResult.Earlier:
			TimeSpan span1 = time2.Subtract(time1);
			elappsedTime = span1.TotalMilliseconds;
			break;
		case (int)DateComparisonResult.Same:
			break;
		case (int)DateComparisonResult.Later:
			elappsedTime = time1.Subtract(time2).TotalMilliseconds;
			break;
		}
		return elappsedTime;
	}
	public static DateTime ConvertUTCToLocalTime(this long milliseconds)
	{
		// This DateTime has Kind Unspecified, which ToLocalTime treats as UTC. The input is read
		// as epoch milliseconds in UTC and shifted to the device zone.
		DateTime day = new DateTime(1970, 1, 1);
		DateTime newDay =  day.AddMilliseconds(milliseconds);
		DateTime myLocalizedDateTime = newDay.ToLocalTime();
		return myLocalizedDateTime;
	}
	public static long ConvertLocalTimeToUTC(this DateTime dateTime)
	{
		// Subtract ignores Kind, so the value is moved to UTC first. Integer division drops
		// sub-millisecond ticks.
		TimeSpan duration = dateTime.ToUniversalTime().Subtract (new DateTime (1970, 1, 1));
		long milliseconds = duration.Ticks / TimeSpan.TicksPerMillisecond;
		return milliseconds;
	}
	public static long GetCurrentTimeInMilliseconds()
	{
		// 10000 is TimeSpan.TicksPerMillisecond, and UtcNow keeps the result in UTC.
		return (System.DateTime.UtcNow.Ticks - new System.DateTime(1970, 1, 1).Ticks)/10000;
	}
	#endregion

	#region LOADING_SCREEN
	public static string ColorToHex (Color32 color)
	{
		// Alpha is dropped. (255,128,0) gives "FF8000", the form HexToColor reads.
		string s = color.r.ToString ("X2") + color.g.ToString ("X2") + color.b.ToString ("X2");
		return s;
	}

	/// <summary>
	/// Convert a hexadecimal value to Color family ie RGB
	/// </summary>
	/// <returns>The color.</returns>
	/// <param name="hex">Hex.</param>
	public static Color HexToColor (string hex)
	{
		if (hex != null && hex.Length > 0)
		{
			// Needs at least six hex digits with no '#'. Fewer throw ArgumentOutOfRangeException,
			// and non-hex text throws FormatException. "FF8000" gives (255,128,0,255), with alpha
			// always 255.
			byte a = byte.Parse (hex.Substring (0, 2), NumberStyles.HexNumber);
			byte b = byte.Parse (hex.Substring (2, 2), NumberStyles.HexNumber);
			byte c = byte.Parse (hex.Substring (4, 2), NumberStyles.HexNumber);
			return new Color32 (a, b, c, 255);
		}
		// Null or empty gives opaque black.
		return new Color32 (0, 0, 0, 255);
	}
	#endregion

	#region GAME_OBJECT
	public static GameObject GoWithTag(string tag)
	{
		GameObject go = null;
		if(tag == null	|| tag.Length <= 0)
		{
			return null;
		}
		try
		{
			// An undefined tag throws UnityException, which also ends in null.
			go = GameObject.FindWithTag(tag);
			if(go == null)
			{
			}
			else
			{
				return go;
			}
		}
		catch(UnityException)
		{
		}
		return null;
	}
	#endregion

	#region FILE_READ_WRITE
	/// <summary>
	/// A general method which creates a file in Persistent data path
	/// </summary>
	/// <returns><c>true</c>, if a file is successfully created <c>false</c> otherwise.</returns>
	/// <param name="bytes">byte[] of data.</param>
	/// <param name="path">Path to store the file in mobiles.</param>
	public static bool WriteAllBytes(byte[] bytes,string path)
	{
		string dic = Path.GetDirectoryName(path);
		
		if(!Directory.Exists(dic))
		{
			Directory.CreateDirectory(dic);
		}

		// The old file is deleted first, so null or empty bytes leave no file and return false.
		if(File.Exists(path))
		{
			File.Delete(path);
		}
		if(bytes != null	&&	bytes.Length	>0 && !string.IsNullOrEmpty(path)	&& !File.Exists(path))
		{
			using (BinaryWriter binWriter = new BinaryWriter(File.Open(path, FileMode.Create)))
			{
				binWriter.Write(bytes);
				binWriter.Close();
			}
			return true;
		}
		return	false;
	}
	/// <summary>
	/// Reads a file content from mobile storage.
	/// </summary>
	/// <returns> A string content.</returns>
	/// <param name="filePathWithName">File path with name.</param>
	public static string ReadFile(string filePathWithName)
	{
		string content = string.Empty;
		// Resources.Load takes a path under a Resources folder without extension. A missing asset
		// gives an empty string.
		TextAsset f = (TextAsset)Resources.Load(filePathWithName);
		if(f != null)
		{
			content = f.text;
		}
		return content	;
	}
	/// <summary>
	/// Writes an Object into a XML file
	/// </summary>
	/// <param name="data">Generic Object.</param>
	/// <param name="path">Path.</param>
	public static void WriteXML<T>(T data, string path)
	{
		
		string dic = Path.GetDirectoryName(path);
		
		if(!Directory.Exists(dic))
		{
			Directory.CreateDirectory(dic);
		}
		
		if(File.Exists(path))
		{
			File.Delete(path);
		}
		XmlSerializer ser = new XmlSerializer(typeof(T));
		// StreamWriter(path) writes UTF-8 without a byte order mark.
		using (TextWriter textWriter = new StreamWriter(path))
		{
			ser.Serialize(textWriter, data);
		}
	}
	/// <summary>
	/// Reads a XML format file and converts it into an Object
	/// </summary>
	/// <returns> Converts the file into Generic Object from the xml.</returns>
	/// <param name="path">Path.</param>
	public static T ReadXML<T>(string path)
	{
		XmlSerializer ser = new XmlSerializer(typeof(T));
		
		TextReader textReader = new StreamReader(path);
		
		object obj = ser.Deserialize(textReader);
		
		T @class = (T)obj;
		
		textReader.Close();
		
		return @class;
	}
	/// <summary>
	/// Parses the XML string to a Type Class structure
	/// </summary>
	/// <returns>The XML returns a Class Structure.</returns>
	/// <param name="xml">The XML format string.</param>
	public static T ParseXML<T>(string xml)
	{
		XmlSerializer ser = new XmlSerializer(typeof(T));
		string xmlString = xml;
		byte[] strBytes = Encoding.UTF8.GetBytes(xmlString);
		MemoryStream memStream = new MemoryStream(strBytes);
		// A null XmlResolver stops the reader from fetching external DTDs or entities named in the
		// input.
		XmlReader xmlReader = new XmlTextReader(memStream) { XmlResolver = null };
		Exception exception = null;
		try
		{
			object obj = ser.Deserialize(xmlReader);
			T @class = (T)obj;
			return @class;
		}
		catch(Exception e)
		{
			exception = e;
		}
		finally{
			// The reader is closed before a deserialization error is rethrown to the caller.
			xmlReader.Close();
			if(exception != null)
			{
				throw exception;
			}
		}
		return default(T);
	}

	/// <summary>
	/// Serializes the XML to string.
	/// </summary>
	/// <returns>The XM ST o string.</returns>
	/// <param name="data">Object reference.</param>
	public static string SerializeXMLToString<T>(T data)
	{
		if(data == null)
		{
			return null;
		}
		string result;
		XmlSerializer xmlSerializer = new XmlSerializer (typeof(T));
		using (PickitUtils.Utf8StringWriter textWriter = new PickitUtils.Utf8StringWriter ())
		{
			xmlSerializer.Serialize (textWriter, data);
			result = textWriter.ToString ();
		}
		return result;
	}
	#endregion
	#region LOGGING_UTILITIES
	/// <summary>
	/// It logs a message with priorit and wraps the Debug.Log method
	/// </summary>
	/// <param name="log">message to be Logged.</param>
	/// <param name="priority">Priority.</param>
	public static void Log(this string log, int priority = 300)
	{
		if(Constants.DEBUG_LOG)
		{			
			// Smaller numbers are more important. A message prints only when its priority is at or
			// below the configured level and DEBUG_LOG is set.
			if(priority <= (int)ApplicationConfig.Instance._LogLevel)
				Debug.Log(log);	
		}
	}
	public static void Log(string log, GARSAVIKLogLevel priority) { Log(log, (int)priority); }
	/// <summary>
	/// Logs at the default priority, with the message wrapped in a rich-text colour tag.
	/// </summary>
	public static void Log(string log, Color color)
	{
		Log(string.Format("<color=#{0:X2}{1:X2}{2:X2}>{3}</color>", (int)(color.r * 255), (int)(color.g * 255), (int)(color.b * 255), log));
	}
	public static class LogColor { public static readonly Color yellow = Color.yellow; }
	public enum LogDescription { SEV_HIGH = 40 }
	public static IconSet CurrentIconSet { get { return GarsaVik.AppData.ICON_ID; } }
	/// <summary>
	/// Logs a critical information within the Application where log priority cannot be used eg. Framework, Core library critical issues
	/// </summary>
	/// <param name="log">Log.</param>
	[Obsolete("Use Only for Blocker or critical logs")]
	public static void LogCriticalError(string log)
	{
		if(Constants.DEBUG_LOG)
		{
			Debug.Log ("[Critical Error] : ------------ "+log);
		}
	}
	/// <summary>
	/// Truncate the specified string by maximum length.
	/// </summary>
	/// <param name="s">s.</param>
	/// <param name="maxLength">Max length.</param>
	public static string Truncate(this string s, int maxLength)
	{
		return s == null || s.Length <= maxLength ? s : s.Substring(0, maxLength);
	}

	public static bool IsContainsString(string source, string pattern)
	{
		// The pattern is a regular expression, so '.' or '(' keep their regex meaning.
		bool ret = Regex.IsMatch (source, pattern); 
		return ret;
	}
	#endregion


	#region CONVERSION_UTILITIES
	/// <summary>
	/// Converts the chips value into a number in Western format
	/// </summary>
	/// <returns>The chips value to atruncated string.</returns>
	/// <param name="chips">Chips value to be converted.</param>
	public static string ConvertWesternFormat(this double chips)
	{
		// "n0" rounds to a whole number with the current culture's group separator: 1234567.4
		// gives "1,234,567" under en-US.
		string str= string.Format("{0:n0}", chips);
		return str;
	}

	public static string ConvertWesternWithTwodigitDecimal(double amount)
	{
		string str= string.Format("{0:n2}", amount);
		return str;
	}
	public static string ConvertWesternWithTwodigitDecimalOptional(double amount)
	{
		// No group separator here, so 1234.5 gives "1234.50".
		string str= string.Format("{0:0.00}", amount);
		return str;
	}

	public static string ConvertLargeNumberToMetrics(this double ln)
	{
		// Zero and negatives give "0". Values below 1000 use plain ToString, so 999.5 gives
		// "999.5".
		if(ln <= 0)
		{
			return "0";
		}
		const double  THOUSAND = 1.0e+3;
		const double  MILLION = 1.0e+6;
		const double  BILLION = 1.0e+9;
		string val;
		if (ln >= THOUSAND && ln < MILLION) 
		{
			//thousand
			if (((double)(ln / THOUSAND)).ToString("0.00").Contains(".00"))
			{
				val = ((int)((double)ln / THOUSAND)).ToString() + "K";
			}
			else
			{
				val = (((double)ln / THOUSAND)).ToString("0.00")+ "K";
			}
		}
		else if (ln >= MILLION && ln < BILLION) 
		{
			if (((double)(ln / MILLION)).ToString("0.00").Contains(".00"))
			{
				val = ((int)((double)ln / MILLION)).ToString() + "M";
			}
			else
			{
				val = ((double)(ln / MILLION)).ToString("0.00")+ "M";
			}
			//million
		}
		else if (ln >= BILLION) 
		{
			//billion	
			if (((double)(ln / BILLION)).ToString("0.00").Contains(".00"))
			{
				val = (((int)((double)ln / BILLION)).ToString()) + "B";
			}
			else
			{
				val = (((double)ln / BILLION).ToString("0.00")) + "B";
			}
		}
		else
		{
			val = ln.ToString();
		}
		return val;		
	}
	#endregion

	#region URL_UTILITIES
	/// <summary>
	/// Encode the specified plainText.
	/// </summary>
	/// <param name="plainText">Plain text.</param>
	public static string Base64Encode(string plainText) 
	{
		var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
		return System.Convert.ToBase64String(plainTextBytes);
	}
	
	/// <summary>
	/// Decode the specified base64EncodedData
	/// </summary>
	/// <param name="base64EncodedData">Base64 encoded data.</param>
	public static string Base64Decode(string base64EncodedData) 
	{
		var base64EncodedBytes = System.Convert.FromBase64String(base64EncodedData);
		return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
	}
	
	/// <summary>
	/// Forms the email template.
	/// </summary>
	/// <param name="to">To Address.</param>
	/// <param name="subject">Subject.</param>
	/// <param name="body">Body.</param>
	public static string FormEmailTemplate(string to,string subject = null,string body = null)
	{
		string email = "mailto:";
		string _subject = null;
		string _body = null;
		if(to != null && to.Length > 0)
		{
			email += to;
		}
		if(subject != null && subject.Length > 0)
		{
			_subject = "subject=" + subject;
		}
		if(body != null && body.Length > 0)
		{
			_body = "body=" + body;
		}
		// '?' is added only when subject or body is present, and subject comes first.
		if(_subject != null && _body != null)
		{
			email += "?" + _subject + "&" + _body;
		}
		else if(_subject != null)
		{
			email += "?" + _subject;
		}
		else if(_body != null)
		{
			email += "?" + _body; 
		}
		// EscapeUriString encodes spaces and non-ASCII text but leaves reserved characters such as
		// '&', '?' and '=' as they are, including inside subject or body.
		return Uri.EscapeUriString(email);
	}
	
	/// <summary>
	/// Forms the SMS template.
	/// </summary>
	/// <param name="to">To.</param>
	/// <param name="body">Body.</param>
	public static string FormSMSTemplate(string to,string body)
	{
		string sms = "sms:";
		string _body = null;
		if(to != null && to.Length > 0)
		{
			sms += to;
		}
		if(body != null && body.Length > 0)
		{
			_body = "body=" + body;
		}
		if(_body != null)
		{
			sms += "?" + _body;
		}
		return Uri.EscapeUriString(sms);
	}
	
	public static string FormDeepLinkURL(string data)
	{
		string deeplink = HTTPManager.GARSAVIK_GAME_SERVER_DEFAULT_URL + "/DL/";
		if(data != null && data.Length > 0)
		{
			Log ("FormDeepLinkURL data : " + data);
			// Base64 output can contain '+', '/' and '=', which go into the query unescaped. Empty
			// data leaves the URL ending in "/DL/".
			deeplink += "?data=" + Base64Encode(data);
		}
		Log ("FormDeepLinkURL : " + deeplink);
		return deeplink;
	}

	/// <summary>
	/// Without an EXPIRYTIME entry the login never counts as expired.
	/// </summary>
	public static bool IsLoginExpired()
	{
		if(PlayerPrefs.HasKey("EXPIRYTIME"))
		{
			// A SAVEPWD entry other than 1 forces expiry whatever the stored time. A missing
			// SAVEPWD key falls through to the time check.
			if(PlayerPrefs.HasKey("SAVEPWD") && PlayerPrefs.GetInt("SAVEPWD") != 1)
			{
				return true;
			}
			long expiryTime = -1;
			// TryParse leaves expiryTime at 0, not -1, when the stored text is not a number, so
			// such a value counts as expired. Only a stored "-1" skips the time check.
			long.TryParse(PlayerPrefs.GetString("EXPIRYTIME"), out expiryTime);
			if(expiryTime != -1)
			{
				// The stored number is read as DateTime ticks and compared with local time, not as
				// epoch milliseconds like the other time helpers here.
				if(System.DateTime.Now.CompareTo(new DateTime(expiryTime)) > 0)
				{
					return true;
				}
			}
		}
		return false;
	}
	
	public static string GetJSESSIONID(this WWW instance)
	{
		// Using reflection to access the non-public property
		PropertyInfo responseHeaderStringProp = typeof(WWW).GetProperty(
			"responseHeadersString",
			BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
		
		if (responseHeaderStringProp != null)
		{
			// get the value of the property
			string fullHeader = responseHeaderStringProp.GetValue(instance, null) as string;
			
			Log("$$$$$$$$$$$$$$$$$$$  Full Header length : " + (fullHeader == null ? 0 : fullHeader.Length));
		}
		
		return string.Empty;
	}	
	#endregion URL_UTILITIES
	#region A_TO_Z_UTILITIES
	public static string SetUserName(string LocalText, string UserName)
	{
		string str =  LocalText.Replace("#USER_NAME#",UserName);		
		return str;
	}
	public static string AddOrdinal(int number)
	{    
		string numberStr = number.ToString();
		// Zero and negatives get no suffix.
		if (number < 1) 
		{
			return numberStr;
		}
		int n = number % 100;
		// Endings 11 to 13 take "th" before the last-digit rule: 112 gives "112th", 121 gives
		// "121st".
		if ((n % 100) >= 11 && (n % 100) <= 13)
		{
			return numberStr + "th";
		}
		switch (number % 10)
		{
		case 1:
			return numberStr + "st";
		case 2:
			return numberStr + "nd";
		case 3:
			return numberStr + "rd";
		default:
			return numberStr + "th";
		}    
	}
	#endregion A_TO_Z_UTILITIES

	#region ApplitionSetUp

	public static string SetAppName(string LocalText){	
		string str =  LocalText;
		return str;
	}
	#endregion ApplitionSetUp


	#region APP_EXIT
	/// <summary>
	/// A common function for Application Quit
	/// </summary>
	public static void QuitApp()
	{
		// Quit App                               
		var continueAction = new AlertDialogAction(AlertButton.CONTINUE, "CONTINUE");
		var cancelAction = new AlertDialogAction(AlertButton.CANCEL, "CANCEL");
		AlertDialogInfo alertInfo = AlertDialogInfo.GetSimpleAlertWithActions(Localization.Get("EXIT_THE_APP"), new List<AlertDialogAction>{continueAction, cancelAction}, AppQuitListner);
		AlertDialog.Create(alertInfo);
	}
	/// <summary>
	/// The Callback listener for Notifying the response of QuitApp()
	/// </summary>
	/// <param name="alertInfo">Alert info.</param>
	public static void AppQuitListner(AlertDialogInfo alertInfo)
	{
		// "CONTINUE" must match continueAction's command. CANCEL or any other command leaves the
		// app running.
		if(alertInfo.command == "CONTINUE")
		{
			Application.Quit();	
		}
	}
		
	#endregion APP_EXIT

	#region UTILITY_STRING
	/// <summary>
	/// Removes the white space in the String
	/// </summary>
	/// <returns>String without any White space.</returns>
	/// <param name="str">String.</param>
	public static string RemoveEmptySpacesFromString(string str)
	{
		string strFmt = null;
		if(str != null)
		{
			// \s also matches tabs and line breaks. Null returns null.
			strFmt = Regex.Replace(str, @"\s+", string.Empty);
		}
		return strFmt;
	}		
	#endregion

	#region URI_UTILITIES
	/// <summary>
	/// Parses the query string from given URI.
	/// </summary>
	/// <param name="uri">Uri String.</param>
	public static Dictionary<string,string> ParseQueryString(string uri)
	{
		if(string.IsNullOrEmpty(uri))
		{
			return null;
		}

		// A relative or malformed string makes the Uri constructor throw UriFormatException.
		return ParseQueryString(new Uri(uri));
	}
	
	/// <summary>
	/// Parses the query string from given URI.
	/// </summary>
	/// <param name="uri">Uri String.</param>
	public static Dictionary<string,string> ParseQueryString(Uri uri)
	{
		if(uri == null)
		{
			return null;
		}
		// Uri.Query keeps its leading '?' and stays percent-encoded. Every '?' is stripped,
		// including any inside values, and values are returned still encoded.
		string queryStr = uri.Query.Replace("?", string.Empty);
		// No query gives null, not an empty dictionary.
		if(string.IsNullOrEmpty(queryStr))
		{
			return null;
		}	
		string[] queryParts = queryStr.Split('&');
		Dictionary<string,string> queryValueDict = new Dictionary<string,string>();
		foreach(string queryPart in queryParts)
		{
			if(string.IsNullOrEmpty(queryPart))
			{
				continue;
			}
			int pos = queryPart.IndexOf('=');
			// Parts without '=' or with an empty key are skipped. "a=" yields an empty value.
			if(pos <= 0)
			{
				continue;
			}
			string key = queryPart.Substring(0,pos);
			string val = queryPart.Substring(pos+1, queryPart.Length - pos - 1);
			if(!string.IsNullOrEmpty(key))
			{
				// A repeated key makes Dictionary.Add throw ArgumentException.
				queryValueDict.Add(key, val);
			}
		}
		return queryValueDict;
	}
	
	/// <summary>
	/// Appends the query string to the given hhtp url string 
	/// </summary>
	/// <param name="url">URL.</param>
	/// <param name="key">Key.</param>
	/// <param name="value">Value.</param>
	public static Uri AppendQueryString(this Uri reqUrl, string key, string value)
	{
		Uri requestUrl = null;
		if(reqUrl == null)
		{
			return requestUrl;
		}
		// An empty key or value returns the URI unchanged. Key and value are appended unescaped.
		if(string.IsNullOrEmpty(key) || string.IsNullOrEmpty(value))
		{
			return	(reqUrl);
		}
		string url = reqUrl.AbsoluteUri;
		if(string.IsNullOrEmpty(reqUrl.Query))
		{
			url += "?"; //"query string separator";
		}
		if(url.IndexOf('?')	!= (url.Length - 1) && url.IndexOf('&') != (url.Length - 1))
		{
			url += "&"; //"for next query"
		}
		url	 += key+"="+value;
		return new Uri(url);
	}
	
	/// <summary>
	/// Appends the query strings in the given http request url 
	/// </summary>
	/// <param name="url">URL.</param>
	/// <param name="queryStringDict">Dictionary<string, string> of query strings to be appended.</param> 
	public static Uri AppendQueryStrings(this Uri reqUrl, Dictionary<string, string> queryStringDict)
	{		
		Uri requestUrl = null;
		if(reqUrl == null)
		{
			return requestUrl;
		}
		if(queryStringDict == null || queryStringDict.Count <= 0)
		{
			return	(reqUrl);
		}
		string url = reqUrl.AbsoluteUri;
		if(string.IsNullOrEmpty(reqUrl.Query))
		{
			url += "?"; //"query string separator";
		}
		// Dictionary enumeration order is not guaranteed, so parameter order can vary. Unlike
		// AppendQueryString, empty values are appended as "key=".
		foreach (KeyValuePair<string, string> queryKeyValue in queryStringDict)
		{
			if(url.IndexOf('?')	!= (url.Length - 1) && url.IndexOf('&') != (url.Length - 1))
			{
				url += "&"; //"for next query"
			}
			url	 += queryKeyValue.Key+"="+queryKeyValue.Value;
		}
		return new Uri(url);
	}
		
	public static string GetDictionaryValueByKey(Dictionary<string,string> dict, string key)
	{
		if(dict == null || dict.Count <= 0 || string.IsNullOrEmpty(key))
		{
			return string.Empty;
		}
		string value = string.Empty;
		try
		{
			// A missing key throws KeyNotFoundException, which becomes an empty string. A key
			// stored with a null value returns null.
			value = dict[key];
		}
		catch(System.Exception)
		{
			value = string.Empty;
		}
		return value;
	}
	#endregion URI_UTILITIES	
	/// <summary>
	/// Format's seconds to minutes.
	/// </summary>
	/// <returns>The seconds tom inutes.</returns>
	/// <param name="seconds">Seconds.</param>
	public static string FormatSecondsToMinutes(int seconds)
	{
		int minutes = seconds / 60;
		int seconds_modulo = seconds % 60;
		// 125 gives "02:05". Minutes are not capped, so 6000 gives "100:00".
		return minutes.ToString ("00") + ":" + seconds_modulo.ToString ("00");
	}
	public static string ToTitleCase(this string data)
	{
		if(string.IsNullOrEmpty(data))
		{
			return data;
		}
		string text = null;
		try
		{
			string joinStr = " ";
			// Only ' ' splits words, so runs of spaces collapse while tabs stay inside words.
			// "hELLO   wORLD" gives "Hello World".
			text =  string.Join(joinStr, 
			                             data.Split(new char[] {' '}).Where(x => x.Length > 0)
			                             .Select(y => y.Substring(0, 1).ToUpper() + y.Substring(1).ToLower()).ToArray()
			                             );
		}
		catch(Exception exp)
		{
			Log(exp.ToString());
			text = data;
		}
		return text;
	}



	#region File_Utilities
	/// <summary>
	/// Reads the image from file.
	/// </summary>
	/// <returns>The image from file.</returns>
	/// <param name="path">Path.</param>
	public static Sprite ReadImageFromFile(string path)
	{
		Texture2D _sprite_texture = null;
		if(System.IO.File.Exists(path))
		{
			byte[] jpgByteArray = System.IO.File.ReadAllBytes(path);
			
			// 2x2 is a placeholder size, and LoadImage resizes the texture to the decoded image.
			_sprite_texture = new Texture2D(2, 2);
			_sprite_texture.LoadImage(jpgByteArray);
			_sprite_texture.Compress(true);
			
			// Pivot (0,0) is the bottom-left corner. A missing file returns null.
			Sprite newSprite = Sprite.Create(_sprite_texture, new Rect(0, 0, _sprite_texture.width, _sprite_texture.height), new Vector2(0, 0));
			if(newSprite != null)
			{
				return newSprite;
			}
		}
		return null;
	}

	#endregion File_Utilities
}
