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

// Inputs have no value attribute: this is their only writer. Called before the first render too, then a no-op.
window.setInputValue = function (id, value) {
    const el = document.getElementById(id);
    const text = value == null ? "" : String(value);
    if (el && el.value !== text)
        el.value = text;
};

// Selects the whole text when the input gets focus.
window.initializeInputSelection = function (id) {
    const el = document.getElementById(id);
    if (!el || el.dataset.selectOnFocus)
        return;
    el.dataset.selectOnFocus = "1";
    let justFocused = false;
    el.addEventListener("focus", () => { el.select(); justFocused = true; });
    el.addEventListener("mouseup", e => { if (justFocused) e.preventDefault(); justFocused = false; });
};

// Keeps a pop-up calendar inside the viewport; called before the container is rendered, so it waits for it.
window.adjustCalendarPosition = function (containerId, tries) {
    const el = document.getElementById(containerId);
    if (!el) {
        if ((tries || 0) < 20)
            requestAnimationFrame(() => window.adjustCalendarPosition(containerId, (tries || 0) + 1));
        return;
    }
    const rect = el.getBoundingClientRect();
    if (rect.bottom > window.innerHeight && rect.height < rect.top) {
        el.style.top = "auto";
        el.style.bottom = "110%";
    }
    if (rect.left < 0) {
        el.style.right = "auto";
        el.style.left = "0";
    }
};

// Outside-click tracking: listens in the capture phase, before Blazor handles the same click, and tests
// "inside" on the path fixed at dispatch (a re-render may detach the clicked node).
window.outsideClicks = {
    entries: [],
    add: function (find, notify) {
        if (!this.listening) {
            this.listening = true;
            document.addEventListener("click", e => this.onClick(e), true);
        }
        this.entries.push({ find: find, notify: notify, seen: false });
    },
    onClick: function (e) {
        const path = e.composedPath();
        this.entries = this.entries.filter(entry => {
            const el = entry.find();
            if (!el || !el.isConnected)
                return !entry.seen;
            entry.seen = true;
            if (!path.includes(el))
                Promise.resolve().then(() => entry.notify()).catch(() => { });
            return true;
        });
    }
};

window.initComponentClickTracking = function (dotnetRef, element) {
    window.outsideClicks.add(() => element, () => dotnetRef.invokeMethodAsync("HandleOutsideClick"));
};

window.outsideHandler = {
    addEvent: function (id, dotnetRef) {
        window.outsideClicks.add(() => document.getElementById(id), () => dotnetRef.invokeMethodAsync("InvokeClickOutside"));
    }
};
