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

// Inputs (CustomInput and the others): they hold no value attribute; these write it. Called before the element exists too.
window.setInputValue = function (id, value) {
    const element = document.getElementById(id);
    if (element && element.value !== (value ?? "")) {
        element.value = value ?? "";
    }
};

window.initializeInputSelection = function (id) {
    const element = document.getElementById(id);
    if (!element || element.dataset.selectOnFocus) {
        return;
    }
    element.dataset.selectOnFocus = "1";
    element.addEventListener("focus", () => element.select());
    element.addEventListener("mouseup", e => e.preventDefault());
};

// Outside clicks: the selects register their element; the containers register their id before their element exists.
// The capture phase tells .NET before Blazor handles the same click.
window.initComponentClickTracking = function (dotnetRef, element) {
    document.addEventListener("click", e => {
        if (element && element.isConnected && !e.composedPath().includes(element)) {
            dotnetRef.invokeMethodAsync("HandleOutsideClick").catch(() => { });
        }
    }, true);
};

window.outsideClickHandler = {
    handlers: {},
    addEvent: function (id, dotnetRef) {
        this.handlers[id] = dotnetRef;
    },
    onClick: function (e) {
        const path = e.composedPath();
        for (const id of Object.keys(this.handlers)) {
            const element = document.getElementById(id);
            if (element && !path.includes(element)) {
                this.handlers[id].invokeMethodAsync("InvokeClickOutside").catch(() => { });
            }
        }
    }
};
document.addEventListener("click", e => window.outsideClickHandler.onClick(e), true);

// OutsideContainer (CustomModal and others) registers the same way under this name.
window.outsideHandler = {
    addEvent: function (id, dotnetRef) {
        window.outsideClickHandler.addEvent(id, dotnetRef);
    }
};
