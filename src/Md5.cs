using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

[Serializable]
public class Md5 : MonoBehaviour
{
	/// <summary>
	/// The MD5 of the text, as 32 lower-case hex digits.
	/// </summary>
	public static string Md5Sum(object strToEncrypt)
	{
		byte[] hashBytes = MD5.HashData(Encoding.UTF8.GetBytes(strToEncrypt.ToString()));
		return Convert.ToHexStringLower(hashBytes);
	}
}
