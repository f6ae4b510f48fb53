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
// A select's listener goes once its element has left the page.
window.initComponentClickTracking = function (dotnetRef, element) {
    const listener = e => {
        if (!element || !element.isConnected) {
            window.removeEventListener("click", listener, true);
        } else if (!e.composedPath().includes(element)) {
            dotnetRef.invokeMethodAsync("HandleOutsideClick").catch(() => { });
        }
    };
    window.addEventListener("click", listener, true);
};

window.outsideClickHandler = {
    handlers: {},
    addEvent: function (id, dotnetRef) {
        this.handlers[id] = dotnetRef;
    },
    removeEvent: function (id) {
        delete this.handlers[id];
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

// OutsideContainer (CustomInputDate's calendar) registers the same way and is called back by the same name.
window.outsideHandler = {
    addEvent: function (id, dotnetRef) {
        window.outsideClickHandler.addEvent(id, dotnetRef);
    },
    removeEvent: function (id) {
        window.outsideClickHandler.removeEvent(id);
    }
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

// Opens the browser's print of an HTML fragment (the version report), where the user saves it as PDF; the title
// names the file.
window.printHtmlAsPdf = function (html, title) {
    const frame = document.createElement("iframe");
    frame.style.cssText = "position:fixed;right:0;bottom:0;width:0;height:0;border:0;";
    document.body.appendChild(frame);
    const doc = frame.contentWindow.document;
    doc.open();
    doc.write("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><base href=\"" + document.baseURI + "\"></head><body>" + html + "</body></html>");
    doc.close();
    doc.title = title;
    frame.contentWindow.addEventListener("afterprint", () => frame.remove());
    frame.contentWindow.focus();
    frame.contentWindow.print();
};
