/*
 * Stores, reads and deletes JSON-serialized values in browser localStorage through JS interop,
 * optionally passing them through EncryptionService. Keys can be namespaced by a group, giving the
 * stored key "group:key", and RemoveGroupAsync deletes every key with that prefix. Reads turn any
 * failure into the type's default value.
 */
using Microsoft.JSInterop;
using System;
using System.Text.Json;
using System.Threading.Tasks;

namespace TaskManager.API.Client.Services
{
    public class LocalStorageService
    {
        private readonly IJSRuntime _jsRuntime;
        private readonly EncryptionService encryptionService;

        public LocalStorageService(IJSRuntime jsRuntime, EncryptionService encryptionService)
        {
            _jsRuntime = jsRuntime;
            this.encryptionService = encryptionService;
        }

        /// <summary>
        /// Serializes value to JSON and passes that JSON through EncryptAsync in both modes, but
        /// the encrypted text is written only when useEncryption is true; in that mode a null
        /// encryption result makes the call return without writing anything.
        /// </summary>
        public async Task SetItemAsync<T>(string key, T value, Object group = null, bool useEncryption = false)
        {
            var storageKey = key;
            // A group whose ToString is null or empty leaves the key unprefixed; group "Board" and
            // key "filter" give the stored key "Board:filter".
            if (string.IsNullOrEmpty(group?.ToString()) == false)
                storageKey = $"{group}:{key}";

            var jsonValue = JsonSerializer.Serialize(value);
            var encryptedValue = await encryptionService.EncryptAsync(jsonValue);
            if (useEncryption)
            {
                if (encryptedValue == null)
                    return;

                await _jsRuntime.InvokeVoidAsync("localStorage.setItem", storageKey, encryptedValue);
            }
            else
                await _jsRuntime.InvokeVoidAsync("localStorage.setItem", storageKey, jsonValue);
        }

        public async Task<T> GetItemAsync<T>(string key, Object group = null, bool useEncryption = false)
        {
            var storageKey = key;
            if (string.IsNullOrEmpty(group?.ToString()) == false)
                storageKey = $"{group}:{key}";

            // Any exception from interop, decryption or deserialization returns default(T), so an
            // unreadable entry looks the same as a missing one.
            try
            {
                var jsonValue = await _jsRuntime.InvokeAsync<string>("localStorage.getItem", storageKey);
                var decryptedValue = await encryptionService.DecryptAsync(jsonValue);

                if (useEncryption)
                {
                    if (decryptedValue == null)
                        return default;

                    return jsonValue == null ? default : JsonSerializer.Deserialize<T>(decryptedValue);
                }
                else
                    return jsonValue == null ? default : JsonSerializer.Deserialize<T>(jsonValue);
            }
            catch (Exception)
            {
                return default;
            }
        }

        public async Task RemoveItemAsync(string key, Object group = null)
        {
            var storageKey = key;
            if (string.IsNullOrEmpty(group?.ToString()) == false)
                storageKey = $"{group}:{key}";

            await _jsRuntime.InvokeVoidAsync("localStorage.removeItem", storageKey);
        }

        public async Task RemoveGroupAsync(Object group)
        {
            // Serializing the prefix turns it into a quoted JSON string literal, e.g. "Board:"
            // including its quotes, which is embedded directly in the JavaScript expression passed
            // to eval.
            var prefix = JsonSerializer.Serialize($"{group}:");
            var keys = await _jsRuntime.InvokeAsync<string[]>("eval", $"Object.keys(localStorage).filter(key => key.startsWith({prefix}))");
            foreach (var key in keys)
            {
                await _jsRuntime.InvokeVoidAsync("localStorage.removeItem", key);
            }
        }
    }
}
