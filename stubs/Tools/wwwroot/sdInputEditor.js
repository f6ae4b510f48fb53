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
    // Quill leaves off the line breaks that end the HTML; they stay, as lines of their own.
    const text = html || '';
    const body = text.replace(/\n+$/, '');
    const delta = quill.clipboard.convert({ html: body, text: '' });
    if (body.length < text.length) {
        const last = delta.ops[delta.ops.length - 1];
        const ended = last && typeof last.insert === 'string' && last.insert.endsWith('\n');
        delta.insert('\n'.repeat(text.length - body.length + (ended ? 0 : 1)));
    }
    quill.setContents(delta, 'api');
}

export function focusToEnd(element) {
    const quill = element && element.__quill;
    if (!quill) {
        return;
    }
    quill.focus();
    quill.setSelection(Math.max(0, quill.getLength() - 1), 0, 'api');
}
