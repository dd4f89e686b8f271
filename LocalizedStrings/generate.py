#!/usr/bin/env python3
"""Writes src/MobileStrings.cs, src/MobileNotificationStrings.cs and src/UniversalStrings.cs.

The keys are gathered from the callers in every part (../0*/src): `MobileStrings.Key`, the aliases
of the class (`using X = Mobile.LocalizedStrings.MobileStrings;`), `nameof(MobileStrings.Key)`, and
the bare keys of the files that say `using static Mobile.LocalizedStrings.MobileStrings;`.
Each text is the plain English made from its key: the key split into words, a `_0`, `_1` ... part
giving `{0}`, `{1}` ... . A key that the code formats with more values than its key names gets the
missing `{n}` appended, so no value is dropped; so does a key passed as the format of a format
converter (`StringFormatConverter.Instance, MobileStrings.Key`), which formats one value.
Run: python3 LocalizedStrings/generate.py  (from the repository root or anywhere).
"""
import collections
import glob
import os
import re

HERE = os.path.dirname(os.path.abspath(__file__))
ROOT = os.path.dirname(HERE)
CLASSES = ('MobileStrings', 'MobileNotificationStrings', 'UniversalStrings')
NOT_KEYS = {'Culture'}
WORD = re.compile(r'[A-Z]+(?=[A-Z][a-z])|[A-Z]?[a-z]+|[A-Z]+|\d+')
IDENT = re.compile(r'(?<![\w.])([A-Z]\w*)\b(?!\s*[(<])')


def text_of(key):
    words = []
    for part in key.split('_'):
        if not part:
            continue
        if part.isdigit():
            words.append('{%s}' % part)
            continue
        m = re.fullmatch(r'([A-Z]{2,})(\d)', part)  # DID0 -> DID {0}
        if m:
            words += [m.group(1), '{%s}' % m.group(2)]
            continue
        words += WORD.findall(part)
    return ' '.join(words)


def strip_comments(s):
    s = re.sub(r'/\*.*?\*/', '', s, flags=re.S)
    return re.sub(r'//[^\n]*', '', s)


def count_args(s, i):
    """Arguments from s[i] (just after a comma) up to the closing parenthesis."""
    depth, n, quote, j = 0, 1, None, i
    while j < len(s):
        ch = s[j]
        if quote:
            if ch == '\\':
                j += 2
                continue
            if ch == quote:
                quote = None
        elif ch in '"\'':
            quote = ch
        elif ch in '([{':
            depth += 1
        elif ch in ')]}':
            if depth == 0:
                return n
            depth -= 1
        elif ch == ',' and depth == 0:
            n += 1
        j += 1
    return 0


def scan():
    keys = collections.defaultdict(set)
    args = collections.defaultdict(int)
    culture = set()
    for path in glob.glob(os.path.join(ROOT, '0*', 'src', '**', '*.cs'), recursive=True):
        s = strip_comments(open(path, encoding='utf-8-sig', errors='replace').read())
        alias = {m.group(1): m.group(2) for m in re.finditer(
            r'using\s+(\w+)\s*=\s*(?:global::)?Mobile\.LocalizedStrings\.(\w+)\s*;', s)}
        refs = []  # (class, key, end position)
        for m in re.finditer(
                r'(?<![\w.])((?:(?:global::)?Mobile\.)?LocalizedStrings\.)?(\w+)\s*\.\s*([A-Za-z_]\w*)\b', s):
            prefix, owner, key = m.groups()
            cls = owner if owner in CLASSES else (alias.get(owner) if not prefix else None)
            if cls not in CLASSES:
                continue
            if key == 'Culture':
                culture.add(cls)
                continue
            refs.append((cls, key, m.start(), m.end()))
        statics = [m.group(1) for m in re.finditer(
            r'using\s+static\s+(?:global::)?Mobile\.LocalizedStrings\.(\w+)\s*;', s)]
        if statics:
            declared = set(re.findall(r'\b(?:class|interface|enum|struct)\s+(\w+)', s))
            body = s[s.find('{'):]
            for m in IDENT.finditer(body):
                name = m.group(1)
                # a bare name assigned to a view's Text/Title, passed as an argument, or returned
                before = body[:m.start()].rstrip()[-1:]
                after = body[m.end():].lstrip()[:1]
                if name in declared or before not in ('=', ',', '(') or after not in (';', ',', ')'):
                    continue
                # a member of the file (Name.Text, `Type Name;`) or a type (typeof(Name)) is no key
                if re.search(r'\b%s\s*\.|[\w>\]]\s+%s\s*[;={]|typeof\s*\(\s*%s\b' % ((name,) * 3), body):
                    continue
                if before == '=' and body[:m.start()].rstrip()[-2:-1] in '=!<>':
                    continue
                for cls in statics:
                    refs.append((cls, name, m.start() + s.find('{'), m.end() + s.find('{')))
        for cls, key, start, end in refs:
            keys[cls].add(key)
        # values given to a key: Format(Key, a, b) / string.Format(Key, ...)
        variables = {}
        for cls, key, start, end in refs:
            head = s[max(0, start - 200):start]
            m = re.search(r'(\w+)\s*=\s*$', head)
            if m:
                variables[m.group(1)] = (cls, key)
            m = re.search(r'\bFormat\w*\s*\(\s*$', head)
            if m and s[end:].lstrip().startswith(','):
                args[(cls, key)] = max(args[(cls, key)], count_args(s, s.index(',', end) + 1))
            # the format of a binding's converter: `XFormatConverter.Instance, Key` formats one value
            if re.search(r'FormatConverter\.Instance\s*,\s*(?:converterParameter\s*:\s*)?$', head):
                args[(cls, key)] = max(args[(cls, key)], 1)
        for name, (cls, key) in variables.items():
            for m in re.finditer(r'\bFormat\w*\s*\(\s*%s\s*,' % re.escape(name), s):
                args[(cls, key)] = max(args[(cls, key)], count_args(s, m.end()))
    return keys, args, culture


def text_with_args(cls, key, args):
    text = text_of(key)
    named = [int(x) for x in re.findall(r'\{(\d+)\}', text)]
    for n in range(max(named) + 1 if named else 0, args.get((cls, key), 0)):
        text += ' {%d}' % n
    return text


def write(cls, keys, args, with_culture):
    lines = ['// Plain English stand-in made from the keys (LocalizedStrings/generate.py): key words, `_N` as {N}.']
    if with_culture:
        lines.append('using System.Globalization;')
        lines.append('')
    lines += ['namespace Mobile.LocalizedStrings', '{', '    public static class %s' % cls, '    {']
    if with_culture:
        lines += ['        public static CultureInfo Culture { get; set; }', '']
    for key in sorted(keys):
        text = text_with_args(cls, key, args).replace('\\', '\\\\').replace('"', '\\"')
        lines.append('        public static string %s => "%s";' % (key, text))
    lines += ['    }', '}', '']
    with open(os.path.join(HERE, 'src', cls + '.cs'), 'w', encoding='utf-8') as f:
        f.write('\n'.join(lines))


def main():
    keys, args, culture = scan()
    for cls in CLASSES:
        write(cls, keys[cls], args, cls in culture)
        print(cls, len(keys[cls]), 'keys')


if __name__ == '__main__':
    main()
