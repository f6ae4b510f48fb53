// The functions that the C# code calls through IJSRuntime.

window.cryptoHelper = {
    getKey: async function (key) {
        const hash = await crypto.subtle.digest("SHA-256", new TextEncoder().encode(key));
        return crypto.subtle.importKey("raw", hash, "AES-GCM", false, ["encrypt", "decrypt"]);
    },
    // Answers { iv, cipherText } as arrays of bytes (EncryptionResult).
    encrypt: async function (plainText, key) {
        const iv = crypto.getRandomValues(new Uint8Array(12));
        const cipher = await crypto.subtle.encrypt({ name: "AES-GCM", iv: iv }, await this.getKey(key), new TextEncoder().encode(plainText));
        return { iv: Array.from(iv), cipherText: Array.from(new Uint8Array(cipher)) };
    },
    decrypt: async function (cipherText, iv, key) {
        const plain = await crypto.subtle.decrypt({ name: "AES-GCM", iv: new Uint8Array(iv) }, await this.getKey(key), new Uint8Array(cipherText));
        return new TextDecoder().decode(plain);
    }
};

window.clearStorage = function () {
    localStorage.clear();
};

window.consoleShowError = function (message) {
    console.error(message);
};
