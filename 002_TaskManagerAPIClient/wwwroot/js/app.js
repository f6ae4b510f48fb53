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

// CustomInputNullCheckbox draws images, so there is mostly no checkbox to set.
window.setCheckboxValueById = function (id, value) {
    const element = document.getElementById(id);
    if (element && element.type === "checkbox") {
        element.checked = value === true;
        element.indeterminate = value === null;
    }
};

// Outside clicks: the selects register their element; the containers register their id before their element exists.
// The capture phase tells .NET before Blazor handles the same click: the selects first (on window), then the containers
// (on document), which read what the selects reported (PresetsView reloads when one of its filters was open).
window.initComponentClickTracking = function (dotnetRef, element) {
    window.addEventListener("click", e => {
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

// PresetsView: the width of an element in whole pixels, 0 when it is missing; resizing the window tells .NET.
window.getElementWidth = function (id) {
    const element = document.getElementById(id);
    return element ? Math.floor(element.getBoundingClientRect().width) : 0;
};

window.initializeResizeListener = function (dotnetRef) {
    let timer;
    const listener = () => {
        clearTimeout(timer);
        timer = setTimeout(() => dotnetRef.invokeMethodAsync("OnBrowserResize").catch(() => window.removeEventListener("resize", listener)), 200);
    };
    window.addEventListener("resize", listener);
};

// Saves a file whose content arrives as base64 (the Excel exports).
window.downloadFromByteArray = function (base64, fileName) {
    const bytes = typeof base64 === "string" ? Uint8Array.from(atob(base64), c => c.charCodeAt(0)) : base64;
    const url = URL.createObjectURL(new Blob([bytes], { type: "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet" }));
    const link = document.createElement("a");
    link.href = url;
    link.download = fileName;
    document.body.appendChild(link);
    link.click();
    link.remove();
    URL.revokeObjectURL(url);
};
