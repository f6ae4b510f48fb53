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

// Inputs: the components write their value and select the text on focus through these.
window.setInputValue = function (id, value) {
    const input = document.getElementById(id);
    if (input && input.value !== (value ?? "")) {
        input.value = value ?? "";
    }
};

window.initializeInputSelection = function (id) {
    const input = document.getElementById(id);
    if (!input || input.dataset.selectOnFocus) {
        return;
    }
    input.dataset.selectOnFocus = "true";
    input.addEventListener("focus", () => input.select());
    input.addEventListener("mouseup", e => e.preventDefault());
};

// Outside clicks, heard in the capture phase so .NET hears of them before Blazor handles the click.
window.initComponentClickTracking = function (dotNetRef, element) {
    document.addEventListener("click", e => {
        if (element && element.isConnected && !e.composedPath().includes(element)) {
            dotNetRef.invokeMethodAsync("HandleOutsideClick").catch(() => { });
        }
    }, true);
};

window.outsideClickHandler = {
    handlers: {},
    addEvent: function (id, dotNetRef) {
        this.handlers[id] = { dotNetRef: dotNetRef, seen: false };
        if (!this.listening) {
            this.listening = true;
            document.addEventListener("click", e => this.onClick(e), true);
        }
    },
    onClick: function (e) {
        const path = e.composedPath();
        for (const id of Object.keys(this.handlers)) {
            const handler = this.handlers[id];
            const element = document.getElementById(id);
            if (!element) {
                if (handler.seen) {
                    delete this.handlers[id];
                }
                continue;
            }
            handler.seen = true;
            if (!path.includes(element)) {
                handler.dotNetRef.invokeMethodAsync("InvokeClickOutside").catch(() => { });
            }
        }
    }
};

// Layout: PresetsView measures its tabs and re-measures them when the window is resized.
window.getElementWidth = function (id) {
    const element = document.getElementById(id);
    return element ? Math.floor(element.getBoundingClientRect().width) : 0;
};

window.initializeResizeListener = function (dotNetRef) {
    let timer;
    const listener = () => {
        clearTimeout(timer);
        timer = setTimeout(() => dotNetRef.invokeMethodAsync("OnBrowserResize").catch(() => window.removeEventListener("resize", listener)), 150);
    };
    window.addEventListener("resize", listener);
};
