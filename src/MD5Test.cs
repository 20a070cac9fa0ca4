using System.Security.Cryptography;
using System.Text;

public class MD5Test {

	/// <summary>
	/// The lowercase hex MD5 of the string's UTF-8 bytes.
	/// </summary>
	public static string Md5Sum(string strToEncrypt){
		byte[] hashBytes = MD5.HashData(Encoding.UTF8.GetBytes(strToEncrypt));
		StringBuilder hashString = new StringBuilder();
		foreach(byte b in hashBytes){
			hashString.Append(b.ToString("x2"));
		}
		return hashString.ToString();
	}
}
