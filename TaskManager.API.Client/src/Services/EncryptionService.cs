/*
 * Encrypts and decrypts strings through the JavaScript functions cryptoHelper.encrypt and
 * cryptoHelper.decrypt, passing _key each time. EncryptAsync returns the JS result, with the IV
 * and cipher text as integer arrays, serialized to JSON. DecryptAsync expects that same JSON back.
 * Both return null on any failure instead of throwing.
 */
using Microsoft.JSInterop;
using System;
using System.Text.Json;
using System.Threading.Tasks;

namespace TaskManager.API.Client.Services
{
	public class EncryptionService
    {
        private const string _key = "YOUR_ENCRYPTION_KEY";
		private readonly IJSRuntime _jSRuntime;



		public EncryptionService(IJSRuntime jSRuntime)
		{			
			this._jSRuntime = jSRuntime;			
		}

		public async Task<string> EncryptAsync(string plainText)
		{
			try			
			{
				var result = await _jSRuntime.InvokeAsync<EncryptionResult>("cryptoHelper.encrypt", plainText, _key);
				var encryptedJson = JsonSerializer.Serialize(result);
				return encryptedJson;
			}
			catch (Exception)
			{
				return null;
			}
		}
		public async Task<string> DecryptAsync(string encryptedJson)
		{
			try
			{
                var result = JsonSerializer.Deserialize<EncryptionResult>(encryptedJson);
                string plainText = await _jSRuntime.InvokeAsync<string>("cryptoHelper.decrypt", result.CipherText, result.IV, _key);
				return plainText;
			}
			catch (Exception)
			{
				return null;
			}
		}

	}
	public class EncryptionResult
	{
		public int[] IV { get; set; }
		public int[] CipherText { get; set; }
	}

}
