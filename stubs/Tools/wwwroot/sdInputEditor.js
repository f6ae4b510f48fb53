// Stand-in of the Tools UI library: ES module driving the Quill 2 editor of SDInputEditor.
export function init(element, toolbar) {
    if (!element || element.__quill) {
        return;
    }
    element.__quill = new window.Quill(element, {
        theme: 'snow',
        modules: { toolbar: toolbar && toolbar.length ? [toolbar] : false }
    });
}

export function getHtml(element) {
    const quill = element && element.__quill;
    if (!quill || quill.getLength() <= 1) {
        return '';
    }
    return quill.root.innerHTML;
}

export function setHtml(element, html) {
    const quill = element && element.__quill;
    if (!quill) {
        return;
    }
    quill.setContents(quill.clipboard.convert({ html: html || '', text: '' }), 'api');
}

export function focusToEnd(element) {
    const quill = element && element.__quill;
    if (!quill) {
        return;
    }
    quill.focus();
    quill.setSelection(Math.max(0, quill.getLength() - 1), 0, 'api');
}
