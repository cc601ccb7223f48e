/*
 * Returns the lowercase hex MD5 of a string's bytes, two characters per byte, 32 in all.
 */
using System;
using System.Text;
using System.Security.Cryptography;

public static class MD5Util
{
    public static string MD5(string password)
    {
        // Encoding.Default differs between systems, so non-ASCII input can give different bytes
        // and a different hash.
        byte[] textBytes = System.Text.Encoding.Default.GetBytes(password);

        try
        {
            using MD5CryptoServiceProvider cryptHandler = new MD5CryptoServiceProvider();
            byte[] hash = cryptHandler.ComputeHash(textBytes);
            string ret = String.Empty;
            foreach (byte a in hash)
            {
                // Bytes below 16 get a leading zero, e.g. 0x0a becomes 0a rather than a.
                if (a < 16)
                {
                    ret += "0" + a.ToString("x");
                }
                else
                {
                    ret += a.ToString("x");
                }
            }
            return ret;
        }
        catch
        {
            throw;
        }
    }
}
