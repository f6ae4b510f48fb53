// The functions that the task view (ParticialViewTask, EditorHTML, DropContainerFile) calls through IJSRuntime.

// The description editor: Quill 2 (lib/quill). The content travels as Quill Delta JSON (Features/DeltaService.cs).
window.initializeQuill = function (id, readOnly) {
    const quill = new Quill("#" + id, {
        theme: "snow",
        readOnly: readOnly,
        modules: { toolbar: readOnly ? false : [["bold", "italic", "underline", "strike"], [{ list: "ordered" }, { list: "bullet" }], ["link", "image"], ["clean"]] }
    });
    return { quill: quill };
};

window.getQuillContent = function (editor) {
    return editor ? JSON.stringify(editor.quill.getContents()) : null;
};

// Takes Delta JSON, or older HTML; set silently so that no focus or scroll follows.
window.setQuillContent = function (editor, content) {
    if (!editor) {
        return;
    }
    const quill = editor.quill;
    let delta;
    try {
        delta = JSON.parse(content || '{"ops":[]}');
    } catch {
        delta = quill.clipboard.convert({ html: content });
    }
    quill.setContents(delta, "silent");
};

window.clearQuillContent = function (editor) {
    if (editor) {
        editor.quill.setContents([], "silent");
    }
};

window.insertLinkQuill = function (editor, link, text) {
    if (!editor) {
        return;
    }
    const quill = editor.quill;
    const range = quill.getSelection() || { index: Math.max(0, quill.getLength() - 1) };
    quill.insertText(range.index, text, "link", link, "user");
};

// Inserts at the caret of a text box, or as HTML into the comment editor (Quill), and answers its new text.
window.insertTextAtCursorById = function (id, text) {
    const element = document.getElementById(id);
    if (element && element.__quill) {
        const quill = element.__quill;
        quill.clipboard.dangerouslyPasteHTML((quill.getSelection() || { index: quill.getLength() - 1 }).index, text, "user");
        return quill.root.innerHTML;
    }
    if (!element || element.value === undefined) {
        return text;
    }
    const start = element.selectionStart ?? element.value.length;
    element.value = element.value.slice(0, start) + text + element.value.slice(element.selectionEnd ?? start);
    return element.value;
};

window.resetInputFile = function () {
    document.querySelectorAll("input[type=file]").forEach(input => input.value = "");
};

// Files dropped on the task go to .NET as DropFileVM { name, content (base64), data (bytes) }; an empty drop is reported too.
window.initializeDropZone = function (element, dotnetRef) {
    element.addEventListener("drop", async e => {
        e.preventDefault();
        const files = [];
        for (const file of Array.from(e.dataTransfer ? e.dataTransfer.files : [])) {
            const data = new Uint8Array(await file.arrayBuffer());
            let content = "";
            for (let i = 0; i < data.length; i += 0x8000) {
                content += String.fromCharCode.apply(null, data.subarray(i, i + 0x8000));
            }
            files.push({ name: file.name, content: btoa(content), data: data });
        }
        dotnetRef.invokeMethodAsync("HandleFilesDrop", files).catch(() => { });
    });
};

// The toolbar's copy buttons. The Clipboard API needs a secure context; elsewhere a selection and execCommand copy.
window.clipboardCopy = {
    copyText: function (text) {
        if (navigator.clipboard && window.isSecureContext) {
            return navigator.clipboard.writeText(text).catch(() => this.copyWith(text, null));
        }
        this.copyWith(text, null);
    },
    copyLink: function (title, url) {
        const html = '<a href="' + url + '">' + title.replace(/&/g, "&amp;").replace(/</g, "&lt;") + "</a>";
        if (navigator.clipboard && window.isSecureContext && window.ClipboardItem) {
            return navigator.clipboard.write([new ClipboardItem({
                "text/html": new Blob([html], { type: "text/html" }),
                "text/plain": new Blob([url], { type: "text/plain" })
            })]).catch(() => this.copyWith(url, html));
        }
        this.copyWith(url, html);
    },
    copyWith: function (text, html) {
        const listener = e => {
            e.clipboardData.setData("text/plain", text);
            if (html) {
                e.clipboardData.setData("text/html", html);
            }
            e.preventDefault();
        };
        document.addEventListener("copy", listener);
        document.execCommand("copy");
        document.removeEventListener("copy", listener);
    }
};
