#!/usr/bin/env python3
"""Harvest of the views 008's controllers return (View, PartialView, RenderView, RenderPartialView,
RenderViewToString); writes each missing one in plainest form under src/ at the path MVC looks for.
Usage: python3 tools/harvest_views.py [--write]   (run from 008_ZendeFen/; prints the list)"""
import os, re, sys, glob
ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
SRC = os.path.join(ROOT, 'src')
REPO = os.path.dirname(ROOT)
SKIP = ('AspNetCoreGeneratedDocument', 'STPProject', 'PreviewAirTicket2', 'syvetix_')

# type index: short name -> set of namespaces, over every part's sources
types = {}
methods = {}  # method name -> {(return type, usings of its file)}
for f in glob.glob(REPO + '/*/src/**/*.cs', recursive=True) + glob.glob(REPO + '/*/*.cs') + glob.glob(REPO + '/stubs/**/*.cs', recursive=True):
    if '/tests/' in f or '/obj/' in f: continue
    t = open(f, encoding='utf-8', errors='ignore').read()
    m = re.search(r'^\s*namespace\s+([\w.]+)', t, re.M)
    if not m: continue
    for n in re.findall(r'\b(?:class|struct|enum|interface|record)\s+(\w+)', t):
        types.setdefault(n, set()).add(m.group(1))
    fu = [m.group(1)] + re.findall(r'^\s*using\s+([\w.]+)\s*;', t, re.M)
    for r, n in re.findall(r'public\s+(?:static\s+|virtual\s+)*([\w.]+(?:<[\w.<>, ]+>)?)\s+(\w+)\s*\(', t):
        if r not in ('void', 'class', 'ActionResult', 'IActionResult', 'JsonResult', 'new', 'override', 'async', 'Task'): methods.setdefault(n, set()).add((r, tuple(fu)))

def qualify(typ, usings):
    def one(m):
        n = m.group(0)
        ns = [x for x in usings if x in types.get(n, ())]  # the first imported (usings keep file order)
        return ns[0] + '.' + n if ns else n
    return re.sub(r'(?<![\w.])[A-Za-z_]\w*(?![\w.])', one, typ)

BUILTIN = {'string', 'int', 'long', 'decimal', 'bool', 'object', 'double', 'List', 'IEnumerable', 'Dictionary', 'IList', 'DateTime'}
def known(typ, usings):
    return typ.count('<') == typ.count('>') and all(n in BUILTIN or any(x in usings for x in types.get(n, ())) for n in re.findall(r'[A-Za-z_]\w*', typ.replace('System.Collections.Generic.', '')))

def split_args(s):
    depth, cur, out = 0, '', []
    for ch in s:
        if ch in '([{<': depth += 1
        if ch in ')]}>': depth -= 1
        if depth < 0: break
        if ch == ',' and depth == 0: out.append(cur.strip()); cur = ''
        else: cur += ch
    if cur.strip(): out.append(cur.strip())
    return out

def model_type(expr, body, params):
    if not expr or expr == 'null': return None
    m = re.match(r'new\s+([\w.<>, ]+?)\s*[({]', expr)
    if m: return m.group(1)
    if re.match(r'^"', expr): return 'string'
    if not re.match(r'^\w+$', expr): return call_type(expr)
    for pat in (r'([\w.]+(?:<[\w.<>, ]+>)?)\s+' + expr + r'\s*[=;]', r'var\s+' + expr + r'\s*=\s*new\s+([\w.]+(?:<[\w.<>, ]+>)?)\s*[({]'):
        m = re.search(pat, body)
        if m and m.group(1) not in ('var', 'return', 'new', 'out', 'ref'): return m.group(1)
    m = re.search(r'([\w.]+(?:<[\w.<>, ]+>)?)\s+' + expr + r'\b', params)
    if m: return m.group(1)
    m = re.search(r'var\s+' + expr + r'\s*=\s*([^;]+);', body)
    return call_type(m.group(1).strip()) if m else None

def call_type(e):
    m = re.match(r'(?:\w+\.)*GetObjectFromJson<([\w.<>]+)>\(', e)
    if m: return m.group(1)
    m = re.match(r'(?:new\s+\w+\(\)\.|[\w.]+\.)?(\w+)\([^;]*\)$', e)
    cands = methods.get(m.group(1), set()) if m else set()
    if len({c[0] for c in cands}) == 1:
        r, fu = next(iter(cands))
        q = qualify(r, fu)
        return q if known(q, fu) else None
    return None

METH = re.compile(r'(?:public|private|protected|internal)\s+(?:async\s+|virtual\s+|override\s+|static\s+)*([\w.<>\[\], ]+?)\s+(\w+)\s*\(([^)]*)\)\s*\{', re.S)
CALL = re.compile(r'\b(View|PartialView|RenderView|RenderPartialView|RenderViewToString|viewtostring)\s*\(')
views = {}   # path -> (model type, usings, kind, controller, action, posts)
posts = {}   # (area, controller, action) -> [param strings] of [HttpPost] actions
for f in sorted(glob.glob(SRC + '/**/*.cs', recursive=True)):
    if any(s in f for s in SKIP): continue
    t = open(f, encoding='utf-8', errors='ignore').read()
    cm = re.search(r'class\s+(\w+)Controller\b', t)
    if not cm or cm.group(1) == 'Base': continue  # (viewtostring: Classes/Helper's view-to-string, called from controllers)
    ctrl = cm.group(1)
    am = re.search(r'\[Area\("(\w+)"\)\]', t) or re.search(r'/Areas/(\w+)/', f)
    area = am.group(1) if am else ''
    usings = [re.search(r'namespace\s+([\w.]+)', t).group(1)] + re.findall(r'^\s*using\s+([\w.]+)\s*;', t, re.M)
    ms = list(METH.finditer(t))
    for i, m in enumerate(ms):
        body = t[m.end(): ms[i + 1].start() if i + 1 < len(ms) else len(t)]
        action = m.group(2)
        if re.search(r'\[HttpPost[^\]]*\]\s*(?:\[[^\]]*\]\s*)*$', t[max(0, m.start() - 300):m.start()]):
            posts.setdefault((area, ctrl, action), m.group(3))
        for c in CALL.finditer(body):
            kind = c.group(1)
            args = split_args(body[c.end():c.end() + 400])
            names, model = [], None
            if kind in ('View', 'PartialView'):
                if args and args[0].startswith('nameof('): args[0] = '"%s"' % args[0][7:-1].split('.')[-1]
                if args and args[0].startswith('"'): names, model = [args[0].strip('"')], (args[1] if len(args) > 1 else None)
                elif args and re.match(r'^[\w"+ ]+$', args[0]) and '"' in args[0]: continue
                else: names, model = [action], (args[0] if args else None)
                if len(args) > 0 and not args[0].startswith('"') and len(args) > 1: continue  # View(name-variable, model)
            elif kind in ('RenderView', 'RenderPartialView'):
                if len(args) < 2 or not (args[0].startswith('"') and args[1].startswith('"')): continue
                names = [args[0].strip('"') + '/' + args[1].strip('"'), args[0].strip('"') + '/LORRADEX/' + args[1].strip('"')]
                model = args[2] if len(args) > 2 else None
            elif kind == 'viewtostring':
                if len(args) < 2 or not args[1].startswith('"'): continue
                names, model = [args[1].strip('"')], (args[2] if len(args) > 2 and args[2] not in ('true', 'false') else None)
            else:
                if len(args) < 2 or not args[1].startswith('"'): continue
                names, model = [args[1].strip('"')], args[0]
            if any('"' in n or '{' in n for n in names): continue
            mt = model_type(model.strip() if model else None, body, m.group(3))
            for n in names:
                if n.startswith('~/') or n.startswith('/'): p = n.lstrip('~')
                else: p = ('/Areas/%s' % area if area else '') + '/Views/%s/%s' % (ctrl, n)
                if not p.endswith('.cshtml'): p += '.cshtml'
                partial = kind in ('PartialView', 'RenderPartialView', 'RenderViewToString', 'viewtostring') or os.path.basename(p).startswith('_')
                bags = sorted(set(re.findall(r'ViewBag\.(\w+)\s*=[^=]', body)))
                if p not in views or (views[p][0] is None and mt): views[p] = (mt, usings, partial, area, ctrl, action, bags)

DECOMPILED = set(re.findall(r'RazorCompiledItem\(typeof\([\w.]+\), "mvc.1.0.view", "([^"]+)"', ''.join(open(f).read() for f in glob.glob(SRC + '/**/*.cs', recursive=True) if 'Views' in f or 'Generated' in f)))
def exists(p):
    p = os.path.normpath(p)
    if p in DECOMPILED: return True
    low = SRC + p
    d, b = os.path.split(low)
    cur = SRC
    for part in p.strip('/').split('/')[:-1]:
        if not os.path.isdir(cur): return False
        hit = [x for x in os.listdir(cur) if x.lower() == part.lower()]
        if not hit: return False
        cur = os.path.join(cur, hit[0])
    return os.path.isdir(cur) and any(x.lower() == b.lower() for x in os.listdir(cur))

written = 0
for p, (mt, usings, partial, area, ctrl, action, bags) in sorted(views.items()):
    if exists(p): print('exists ', p); continue
    print('missing', p, mt)
    if '--write' not in sys.argv: continue
    lines = []
    if mt and known(mt, usings): lines.append('@model ' + qualify(mt, usings))
    name = os.path.splitext(os.path.basename(p))[0]
    if not partial: lines.append('@{ ViewBag.Title = "%s"; }' % name)
    lines.append('<h2>%s</h2>' % name if not partial else '<div>')
    if mt == 'string': lines.append('@Model')
    elif '@model List<' in lines[0] if lines else False: lines.append('@foreach (var item in Model) { <div>@Html.DisplayFor(m => item)</div> }')
    else: lines.append('@Html.DisplayForModel()')
    lines += ['<p>@ViewBag.%s</p>' % b for b in bags if b != 'Title']
    short = lambda t: re.sub(r'.*[.<]', '', (t or '').rstrip('>'))
    ptypes = lambda ps: [pm.split('=')[0].split()[-2:] for pm in split_args(ps) if len(pm.split('=')[0].split()) >= 2]
    target = name if (area, ctrl, name) in posts else next((a for (ar, c, a), ps in posts.items() if (ar, c) == (area, ctrl)
        and mt and short(mt) not in BUILTIN and any(short(t) == short(mt) for t, _ in ptypes(ps))), None)
    if target:
        lines.append('<form method="post" action="@Url.Action("%s")">' % target)
        for pt, pn in ptypes(posts[(area, ctrl, target)]):
            if pt.rstrip('?') in BUILTIN | {'int', 'long', 'bool', 'decimal', 'DateTime', 'Guid'}: lines.append('<input name="%s" />' % pn)
            elif short(pt) == short(mt): lines.append('@Html.EditorForModel()')
        lines.append('<button type="submit">%s</button></form>' % target)
    if partial: lines.append('</div>')
    os.makedirs(os.path.dirname(SRC + p), exist_ok=True)
    open(SRC + p, 'w').write('\n'.join(lines) + '\n'); written += 1
print(len(views), 'views named;', written, 'written')
