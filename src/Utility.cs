/*
 * Static helpers for a Unity UI. They cover a reversible text scrambler, recursive searches
 * through child transforms, Base64 conversion, TripleDES-encrypted PlayerPrefs storage, string
 * cutting and formatting, regex input checks, and button and active-state toggles. The scrambler
 * keeps its state in one shared 256-entry HashTable. MakeBaseKeyData or MakeKeyData must fill that
 * table before EncodeData or DecodeData is called. DecodeData undoes EncodeData when the same
 * table is loaded for both calls. SetMDString and GetMDString derive the same PlayerPrefs key from
 * the same _key, and they need the same secret to round-trip a value.
 */
using UnityEngine;
using System;
using System.Text;
using System.Security;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

public static class Utility
{
	/// <summary>
	/// Holds offsets added to each character code, chosen by character position mod 256. Every
	/// entry is zero until one of the Make methods runs.
	/// </summary>
	static int[] HashTable = new int[256];
	static int[] BaseKeyTable = new int[10];

	public static void MakeBaseKeyData() {
		BaseKeyTable[0] = 194;
		BaseKeyTable[1] = 230;
		BaseKeyTable[2] = 59;
		BaseKeyTable[3] = 56;
		BaseKeyTable[4] = 97;
		BaseKeyTable[5] = 220;
		BaseKeyTable[6] = 125;
		BaseKeyTable[7] = 45;
		BaseKeyTable[8] = 25;
		BaseKeyTable[9] = 51;
		
		for( int i=0 ; i<256 ; i++)
		{
			// Each entry is its index plus the BaseKeyTable entry at index mod 10, wrapped into
			// 0..255.
			HashTable[i] = (i + BaseKeyTable[i%10])%256 ;
		}
	}

	/// <summary>
	/// loginKey must have at least 10 characters, because indexes 0 to 9 are read; a shorter key
	/// throws IndexOutOfRangeException.
	/// </summary>
	public static void MakeKeyData( string loginKey) {
		for( int i=0 ; i<256 ; i++) {
			HashTable[i] = (i + loginKey[i%10])%256 ;
        }

		for( int i=0 ; i<256 ; ++i) {
			// Because 3 and 256 share no factor, (i*3)%256 reaches every slot exactly once, so
			// each entry gets one more addition and is wrapped again.
			HashTable[ (i*3) % 256 ] += (i + loginKey[ i % 10 ]) ;
			HashTable[ (i*3) % 256 ] %= 256 ;
		}
	}

	public static string EncodeData( string SourceStr ) {
	
		string Result = string.Empty;
		int c, k, m;
        char s;
        for (int i = 0; i < SourceStr.Length; i++)
		{
			c = (int)SourceStr[i];
			// Only the low eight bits of the shifted code survive, so character codes above 255 do
			// not come back intact from DecodeData.
			c = c + HashTable[i % 256];
			c = c % 256;
			
			// k is c mod 62 (0..61) and m is c divided by 62 (0..4 for c in 0..255). Example:
			// c=100 gives k=38 and m=1.
			k = c % 62;
			
			if (c - k == 0) m = 0;
			else if (c - k == 62) m = 1;
			else if (c - k == 124) m = 2;
			else if (c - k == 186) m = 3;
			else if (c - k == 248) m = 4;
			else m = 5;
			
			// Digits map as 0-25 to 'a'-'z', 26-35 to '0'-'9' and 36-61 to 'A'-'Z'. In the
			// example, k=38 becomes 'C' and m=1 becomes 'b', so the output is "Cb".
			if (k < 26) s = (char)(k + 97);
			else if (k < 36) s = (char)(k + 48 - 26);
			else s = (char)(k + 65 - 36);
			Result += s;

			if (m < 26) s = (char)(m + 97);
			else if (m < 36) s = (char)(m + 48 - 26);
			else s = (char)(m + 65 - 36);
			Result += s;
		}
		return Result;		
	}
	
	public static string DecodeData( string SourceStr )
	{
		string Result = string.Empty;

		int c, k, m;

        // Each pair of characters decodes to one character. A trailing odd character is ignored.
        for (int i = 0; i < SourceStr.Length / 2; i++)
		{
			c = (int)SourceStr[(i * 2)];
			m = (int) SourceStr[(i*2) + 1];
			
			if (c >= 97 && c <= 122) c = c - 97;
			else if (c >= 48 && c <= 57) c = c - 48 + 26;
			else c = c - 65 + 36;
			
			if (m >= 97 && m <= 122) m = m - 97;
			else if (m >= 48 && m <= 57) m = m - 48 + 26;
			else m = m - 65 + 36;
			
			// Rebuilds c as k + 62*m. For "Cb": 38 + 62 = 100, and subtracting the table entry
			// restores the code. Adding 256 keeps the sum non-negative before the mod.
			m = (m % 5) * 62;
            k = (c + m + 256 - HashTable[i % 256]) % 256; 
			
			Result += Convert.ToChar(k);
		}
		return Result;
	}

	/// <summary>
	/// Depth-first walk below go, not including go itself. Every descendant with a matching name is
	/// appended, and matched objects are still searched for further matches.
	/// </summary>
	static void Find(ref GameObject[] list, GameObject go, string name)
	{
		foreach (Transform t in go.transform)
		{
			if (t.name == name)
			{
				Array.Resize<GameObject>(ref list, list.Length + 1);
				list[list.Length - 1] = t.gameObject;
			}
			Find(ref list, t.gameObject, name);
		}
	}

	public static GameObject[] FindGameObjects(GameObject go, string name)
	{
		// Starts empty, so the result is an empty array when nothing matches.
		GameObject[] list = new GameObject[0];
		Find(ref list, go, name);
		return list;
	}

	/// <summary>
	/// Returns the first match in depth-first order, searching a child's whole subtree before its
	/// later siblings. Returns null when nothing matches.
	/// </summary>
	public static GameObject FindGameObject(GameObject go, string name)
	{
		foreach (Transform t in go.transform)
		{
			if (t.name == name)
				return t.gameObject;

			GameObject findObj = FindGameObject(t.gameObject, name);
			if (findObj != null)
				return findObj;
		}
		return null;
	}

	public static string EncodeTo64(string toEncode)
	{
		// ASCII encoding turns any non-ASCII character into '?' before conversion.
		byte[] toEncodeAsBytes = System.Text.ASCIIEncoding.ASCII.GetBytes(toEncode);
		string returnValue = System.Convert.ToBase64String(toEncodeAsBytes);

		return returnValue;
	}

	public static string Base64Encoding(string EncodingText, Encoding oEncoding)
	{
		// A null encoding falls back to UTF-8. Encoding and decoding must use the same encoding to
		// round-trip.
		if (oEncoding == null)
		{
			oEncoding = Encoding.UTF8;
		}
		byte[] data = oEncoding.GetBytes(EncodingText);
		return Convert.ToBase64String(data);
	}
	public static string Base64Decoding(string DecodingText, Encoding oEncoding)
	{
		if (oEncoding == null)
		{
			oEncoding = Encoding.UTF8;
		}
		byte[] data = Convert.FromBase64String(DecodingText);
		return oEncoding.GetString(data);
	}

	public static void SetMDString(string _key, string _value, byte[] _secret)
	{
		MD5 provider8 = MD5.Create();
		// The MD5 digest bytes are read as UTF-8 text to form the PlayerPrefs key. The result
		// depends only on _key, so GetMDString finds the same entry.
		byte[] bytes = provider8.ComputeHash(UTF8Encoding.UTF8.GetBytes(_key));
		string encryptedKey = UTF8Encoding.UTF8.GetString(bytes);

		byte[] planBytes = UTF8Encoding.UTF8.GetBytes(_value);
		TripleDES dee = new TripleDESCryptoServiceProvider();
		// _secret must be a valid TripleDES key length, or setting Key throws.
		dee.Key = _secret;
		dee.Mode = System.Security.Cryptography.CipherMode.ECB;

		//암호화
		System.Security.Cryptography.ICryptoTransform ictE = dee.CreateEncryptor();
		byte[] dataE = ictE.TransformFinalBlock(planBytes, 0, planBytes.Length);
		string encodingString = Convert.ToBase64String(dataE);

		PlayerPrefs.SetString(encryptedKey, encodingString);
		Debug.Log("SetString hashKey: " + encryptedKey + " Encrypted Data: " + encodingString);
	}

	public static string GetMDString(string _key, byte[] _secret)
	{
		MD5 provider8 = MD5.Create();
		byte[] bytes = provider8.ComputeHash(UTF8Encoding.UTF8.GetBytes(_key));
		string encryptedKey = UTF8Encoding.UTF8.GetString(bytes);

		string getData = PlayerPrefs.GetString(encryptedKey);
		byte[] encodingBytes = Convert.FromBase64String(getData);

		TripleDES dee = new TripleDESCryptoServiceProvider();
		dee.Key = _secret;
		dee.Mode = System.Security.Cryptography.CipherMode.ECB;

		//복호화
		System.Security.Cryptography.ICryptoTransform ictD = dee.CreateDecryptor();
		byte[] dataD = ictD.TransformFinalBlock(encodingBytes, 0, encodingBytes.Length);
		string baseString = UTF8Encoding.UTF8.GetString(dataD);

		Debug.Log("GetString hashKey: " + encryptedKey + " GetData: " + getData);
		return baseString;
	}

	/// <summary>
	/// Cuts to num characters and marks the cut. Example: ("abcdef", 3) gives "abc...".
	/// </summary>
	public static string StringCut(string _String, int num)
	{
		string str = string.Empty;
		if (_String.Length > num)
		{
			str = _String.Substring(0, num);
			str += "...";
		}
		else			
			str = _String;
		
		return str;
	}

	public static string SetComma(int num)
	{
		// "n0" adds group separators and no decimals in the current culture, e.g. 1234567 becomes
		// "1,234,567" under en-US.
		return string.Format("{0}", num.ToString("n0"));
	}

	/// <summary>
	/// Cuts by byte count under the platform default encoding. With one-byte characters, ("abcdef",
	/// 4) gives "abcd...". The loop stops before the character whose bytes would push the total
	/// past iLength.
	/// </summary>
	public static string CheckByte(string str, int iLength)
	{
		string str_Result = string.Empty;
		int len = 0;

		if (iLength < Encoding.Default.GetBytes(str).Length)
		{
			for (int i = 0; i < iLength; i++)
			{
				string str_temp = str.Substring(i, 1);
				len += (Encoding.Default.GetBytes(str_temp).Length);

				if (len > iLength)
					break;

				str_Result += str_temp;
			}
			str_Result += "...";
		}
		else
			str_Result = str;

		return str_Result;
	}

	/// <summary>
	/// Type codes: 1 digits, 2 ASCII letters, 3 Hangul syllables, 4 letters and digits, 5 also
	/// Hangul, 6 adds '@' and '.', 7 an e-mail shape with a 2-4 letter ending, 8 digits and '-', 9
	/// letters, digits and keyboard symbols.
	/// </summary>
	public static bool IsRegexMatch(int type, string plainText)
	{
		Regex regex;

		switch (type)
		{
			case 1: regex = new Regex("^[0-9]*$"); break;
			case 2: regex = new Regex("^[a-zA-Z]*$"); break;
			case 3: regex = new Regex("^[가-힣]*$"); break;
			case 4: regex = new Regex("^[a-zA-Z0-9]*$"); break;
			case 5: regex = new Regex("^[a-zA-Z0-9ㄱ-힣]*$"); break;
			case 6: regex = new Regex("^[a-zA-Z0-9ㄱ-힣@.]*$"); break;
			case 7: regex = new Regex("^[a-zA-Z0-9._%+-]+@[a-zA-Z0-9.-]+\\.[a-zA-Z]{2,4}$"); break;
			case 8: regex = new Regex("^[0-9-]*$"); break; //숫자, ( - ) 허용
			case 9: regex = new Regex(@"^[a-zA-Z0-9\{\}\[\]\/?.,;:|\)*~`!^\-_+<>@\#$%^\\\=\(\)]*$"); break; //모든 키보드 특수문자 허용

			default: return false;
		}
		// Null or empty text returns false even though most patterns would accept an empty string.
		return (string.IsNullOrEmpty(plainText)) ? false : regex.IsMatch(plainText);
	}

	public static GameObject GetChildObj(GameObject _ParentObj, string _ChildName)
	{
		// Returns null when FindChild finds nothing. Unlike FindGameObject, it does not search the
		// whole subtree by name.
		if (_ParentObj.transform.FindChild(_ChildName) == null)
			return null;

		GameObject _childObj = _ParentObj.transform.FindChild(_ChildName).gameObject;
		return _childObj;
	}

	public static void ButtonDisable(GameObject ToButton)
	{
		if (ToButton.transform.collider.enabled)
		{
			ToButton.transform.collider.enabled = false;
			// Turning UIButton off and on makes Unity run its OnDisable and OnEnable after the
			// collider changes. The object needs both a collider and a UIButton.
			ToButton.GetComponent<UIButton>().enabled = false;
			ToButton.GetComponent<UIButton>().enabled = true;
		}
	}

	public static void ButtonEnable(GameObject ToButton)
	{
		if (!ToButton.transform.collider.enabled)
		{
			ToButton.transform.collider.enabled = true;
			ToButton.GetComponent<UIButton>().enabled = false;
			ToButton.GetComponent<UIButton>().enabled = true;
		}
	}

	/// <summary>
	/// Ignores a null object and calls SetActive only when activeSelf differs from the requested
	/// state.
	/// </summary>
	public static void NullChkObjectActive( GameObject obj , bool active)
	{
		if( active )
		{
			if( obj != null )
			{
				if( !obj.activeSelf )
				{
					obj.SetActive( true );
				}
			}

		}else
		{
			if( obj != null )
			{
				if( obj.activeSelf )
				{
					obj.SetActive( false );
				}
			}
		}

	}
   
}
