/*
 * Sends the stored user name and password to a remote web service for sign-in, registration and
 * balance reporting, fetches news text, and reads a referral code from a local file. Each network
 * method puts a new AsyncWebAsyncReq in the shared request field, awaits one request and then
 * disposes it, so the field holds only the latest request. Responses are returned as text, falling
 * back to an empty string or null when nothing arrives.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Web;

namespace Kolotibablo
{
  internal class initialization
  {
    protected string Password;
    protected string Username;
    protected string Server;
    private AsyncWebAsyncReq request;

    /// <summary>
    /// Keeps the credentials that every request below embeds in its query or form data.
    /// </summary>
    public initialization(string Name, string Pass, string serv)
    {
      this.Username = Name;
      this.Password = Pass;
      this.Server = serv;
    }

    /// <summary>
    /// With this constructor the credentials stay null until a derived class sets the protected
    /// fields.
    /// </summary>
    public initialization()
    {

    }

    /// <summary>
    /// Redirects are allowed here. A non-string response also becomes null through the as cast.
    /// </summary>
    public async Task<string> send_init()
    {
      string result;
      string url = "http://app.dorberel.com/authorized.php?WName=" + HttpUtility.UrlEncode(this.Username) + "&WPass=" + HttpUtility.UrlEncode(this.Password) + "&Soft=KB";
      request = new AsyncWebAsyncReq();
      request.SetRedirect = true;
      object response = await this.request.Request(url);
      // Dispose runs only after the await completes; if Request throws, the exception propagates
      // and this line is skipped.
      this.request.Dispose();
      if (response != null)
      {
        result = response as string;
      }
      else
      {
        result = "";
      }
      return result;
    }

    /// <summary>
    /// MD5 runs over the bytes in the system default encoding, and BitConverter.ToString yields
    /// dash-separated lowercase hex pairs such as "0a-1b".
    /// </summary>
    public string ZenvivioEncodePassword(string originalPassword)
    {
      Byte[] originalBytes;
      Byte[] encodedBytes;
      MD5 md5 = new MD5CryptoServiceProvider();
      originalBytes = ASCIIEncoding.Default.GetBytes(originalPassword);
      encodedBytes = md5.ComputeHash(originalBytes);
      string hex = BitConverter.ToString(encodedBytes).ToLower();
      // Every occurrence of the string returned by Decode is removed from the hex text.
      return hex.Replace(Decode(","), "");
    }

    public async Task<string> send_registration(string Id, string RefCode)
    {
      string result;
      // The key hashes Id, user name, password and RefCode joined in that order; RefCode is sent
      // only as part of this key.
      string authkey = this.ZenvivioEncodePassword(Id + this.Username + this.Password + RefCode);
      string url = "http://app.dorberel.com/MegaTypersRegist1.php";
      List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
      list.Add(new KeyValuePair<string, string>("id", Id));
      list.Add(new KeyValuePair<string, string>("WName", this.Username));
      list.Add(new KeyValuePair<string, string>("WPass", this.Password));
      list.Add(new KeyValuePair<string, string>("authkey", authkey));
      request = new AsyncWebAsyncReq();
      request.SetPostData = list;
      object response = await this.request.Request(url);

      this.request.Dispose();

      if (response != null)
      {
        result = response as string;
      }
      else
      {
        result = null;
      }
      return result;
    }

    /// <summary>
    /// Returns the trimmed text between the first and second '=' in the file at Program.AdminId.
    /// For example, "ref = abc" gives "abc" and "a=b=c" gives "b". An empty file or one with no '='
    /// gives "", and a file that cannot be read throws.
    /// </summary>
    public string get_refcode()
    {
      string st = File.ReadAllText(Program.AdminId);
      if (!string.IsNullOrEmpty(st))
      {
        if (st.IndexOf('=') > -1)
        {
          try
          {
            st = st.Split(new char[]
            {
                    '='
            })[1].Trim();
          }
          catch (Exception)
          {
            st = "";
          }
        }
        else
        {
          st = "";
        }
      }
      else
      {
        st = "";
      }
      return st;
    }

    public async Task<string> get_status(Form1 form)
    {
      string result;
      string url = "http://dorberel.com/KBNEW/SoftwareNews1.php";
      object response = null;
      this.request = new AsyncWebAsyncReq();
      // Unlike the other requests, failures here are swallowed: response stays null and the method
      // returns an empty string.
      try
      {
        response = await this.request.Request(url);
      }
      catch (Exception)
      {
      }
      this.request.Dispose();
      if (response != null)
      {
        result = response as string;
      }
      else
      {
        result = "";
      }
      return result;
    }

    /// <summary>
    /// Sends both balance strings, URL-encoded, with the credentials; the response is awaited and
    /// then discarded.
    /// </summary>
    public async Task send_bal(string bal, string Actbal)
    {
      string url = "http://app.dorberel.com/Bal.php?WName=" +
                    HttpUtility.UrlEncode(this.Username) + "&WPass=" +
                    HttpUtility.UrlEncode(this.Password) + "&Bal=" + HttpUtility.UrlEncode(bal) +
                    "&ActBal=" + HttpUtility.UrlEncode(Actbal) + "&Soft=KB";
      request = new AsyncWebAsyncReq();
      request.SetRedirect = true;

      await this.request.Request(url);
      this.request.Dispose();
    }

    /// <summary>
    /// For each character at index num, its low byte is XORed with length minus num and its high
    /// byte with num, each truncated to eight bits. The result is interned, so equal outputs share
    /// one string instance.
    /// </summary>
    private static string Decode(string value)
    {
      int length = value.Length;
      char[] array = new char[length];
      int num = 0;
      while (num < array.Length)
      {
        char c = value[num];
        byte b = (byte) (c ^ length - num);
        byte b2 = (byte) ((int) (c >> 8) ^ num);
        array[num] = (char) ((int) b2 << 8 | (int) b);
        num++;
      }
      return string.Intern(new string(array));
    }
  }
}
