// Stand-in for java.io.StreamTokenizer with its default syntax: words of letters (and digits,
// '.', '-' after the first char), numbers, quoted strings ('"' and '\''), '/' comments to the end
// of line, white space skipped; eolIsSignificant, lowerCaseMode, commentChar and quoteChar set.
namespace java.io
{
  public class StreamTokenizer : java.lang.Object
  {
    public const int TT_EOF = -1, TT_EOL = 10, TT_NUMBER = -2, TT_WORD = -3;
    private const int TT_NOTHING = -4;

    public int ttype = TT_NOTHING;
    public string sval;
    public double nval;

    private readonly Reader reader;
    private readonly global::System.Collections.Generic.HashSet<int> comments = new global::System.Collections.Generic.HashSet<int> { '/' };
    private readonly global::System.Collections.Generic.HashSet<int> quotes = new global::System.Collections.Generic.HashSet<int> { '"', '\'' };
    private bool eol, lower;
    private int peek = -2, line = 1;

    public StreamTokenizer(Reader r) => reader = r;

    public virtual void eolIsSignificant(bool flag) => eol = flag;
    public virtual void lowerCaseMode(bool fl) => lower = fl;
    public virtual void commentChar(int ch) { quotes.Remove(ch); comments.Add(ch); }
    public virtual void quoteChar(int ch) { comments.Remove(ch); quotes.Add(ch); }
    public virtual int lineno() => line;

    private int read()
    {
      if (peek != -2) { int c = peek; peek = -2; return c; }
      return reader.read();
    }

    private readonly global::System.Collections.Generic.HashSet<int> words = new global::System.Collections.Generic.HashSet<int>();
    public virtual void wordChars(int low, int hi) { for (int c = low; c <= hi; c++) { words.Add(c); comments.Remove(c); quotes.Remove(c); } }

    private bool isWord(int c) => words.Contains(c) || c >= 'a' && c <= 'z' || c >= 'A' && c <= 'Z' || c >= 0xA0 && c <= 0xFF;

    public virtual int nextToken()
    {
      sval = null;
      int c = read();
      while (true)
      {
        if (c == -1) return ttype = TT_EOF;
        if (c == '\r' || c == '\n')
        {
          if (c == '\r') { int n = read(); if (n != '\n') peek = n; }
          line++;
          if (eol) return ttype = TT_EOL;
          c = read();
          continue;
        }
        if (c <= ' ') { c = read(); continue; }
        if (comments.Contains(c))
        {
          while (c != -1 && c != '\n' && c != '\r') c = read();
          continue;
        }
        break;
      }
      var sb = new global::System.Text.StringBuilder();
      if (c >= '0' && c <= '9' || c == '.' || c == '-')
      {
        bool negative = c == '-';
        if (negative)
        {
          c = read();
          if (!(c >= '0' && c <= '9' || c == '.')) { peek = c; return ttype = '-'; }
        }
        bool dot = false;
        while (c >= '0' && c <= '9' || c == '.' && !dot)
        {
          dot |= c == '.';
          sb.Append((char) c);
          c = read();
        }
        peek = c;
        double.TryParse(sb.ToString(), global::System.Globalization.NumberStyles.Float, global::System.Globalization.CultureInfo.InvariantCulture, out nval);
        if (negative) nval = -nval;
        return ttype = TT_NUMBER;
      }
      if (isWord(c))
      {
        // '_' continues a word here, while Java's default syntax treats '_' as an ordinary
        // character that ends the word.
        while (isWord(c) || c >= '0' && c <= '9' || c == '.' || c == '-' || c == '_')
        {
          sb.Append((char) c);
          c = read();
        }
        peek = c;
        sval = lower ? sb.ToString().ToLowerInvariant() : sb.ToString();
        return ttype = TT_WORD;
      }
      if (quotes.Contains(c))
      {
        int quote = c;
        c = read();
        // Backslash escapes are copied as plain characters here, while Java's StreamTokenizer
        // turns sequences such as \n or \t inside quotes into the characters they name.
        while (c != -1 && c != quote && c != '\n' && c != '\r')
        {
          sb.Append((char) c);
          c = read();
        }
        if (c != quote) peek = c;
        sval = sb.ToString();
        return ttype = quote;
      }
      return ttype = c;
    }

    /// <summary>
    /// EOF, EOL and ordinary characters print as their ttype number here, while Java's toString
    /// writes EOF, EOL or the quoted character, and a quoted string's text.
    /// </summary>
    public override string toString() => "Token[" + (ttype == TT_WORD ? sval : ttype == TT_NUMBER ? "n=" + nval : ttype.ToString()) + "], line " + line;
  }
}
