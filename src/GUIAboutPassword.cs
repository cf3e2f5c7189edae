using System.Security.Cryptography;
using System.Text;

public partial class GUIAbout
{
    /// <summary>
    /// The key code sold for an email and a game name: 32 characters of the AsciiChars table,
    /// picked by a hash of both.
    /// </summary>
    public static string generatePassword(object email, string game)
    {
        string alphabet = AsciiChars.Replace(" ", string.Empty);
        byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(email + "/" + game));
        char[] code = new char[32];
        for (int i = 0; i < code.Length; i++)
        {
            code[i] = alphabet[hash[i] % alphabet.Length];
        }
        return new string(code);
    }
}
