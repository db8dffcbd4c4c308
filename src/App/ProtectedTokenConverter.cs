/*
 * Json.NET converter for string values that writes each one as Base64 of Windows DPAPI ciphertext
 * under the current user scope and decrypts it on read. Null and empty strings pass through
 * unchanged in both directions. A value that is not Base64 or cannot be decrypted reads back as an
 * empty string.
 */
using System;
using System.Security.Cryptography;
using System.Text;

using Newtonsoft.Json;

namespace DormeLix.Presenter.App
{
    /// <summary>
    /// 令牌只以当前 Windows 用户的密钥加密后保存，别的账户读不出
    /// </summary>
    public class ProtectedTokenConverter : JsonConverter<string>
    {
        public override void WriteJson(JsonWriter writer, string value, JsonSerializer serializer)
        {
            // Encrypts the UTF-8 bytes with no extra entropy, so the Unprotect call in ReadJson
            // must pass null as well.
            writer.WriteValue(string.IsNullOrEmpty(value) ? value : Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(value), null, DataProtectionScope.CurrentUser)));
        }

        public override string ReadJson(JsonReader reader, Type objectType, string existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            var value = (string)reader.Value;
            try
            {
                return string.IsNullOrEmpty(value) ? value : Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(value), null, DataProtectionScope.CurrentUser));
            }
            catch (Exception ex) when (ex is FormatException || ex is CryptographicException)
            {
                //别的账户保存的或未加密的令牌：需重新登录
                return string.Empty;
            }
        }
    }
}
