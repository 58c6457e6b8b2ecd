/*
 * Steps through a byte range one character at a time, with the character set's decode reading from
 * next and advancing it.
 */
using System;
using java.lang;
using java.sql;
using java.util;
namespace oracle {
namespace sql {
public sealed class CharacterWalker : java.lang.Object {
  internal CharacterSet charSet;

  internal byte[] bytes;

  internal int next;

  internal int end;

  internal int shiftstate;

  public CharacterWalker(CharacterSet cs, byte[] barr, int i1, int i2) {
    charSet = cs;
    bytes = barr;
    next = i1;
    end = i1 + i2;
    // Clamps the start to 0 and the end to the array length.
    if (next < 0) {
      next = 0;
    }
    if (end > barr.Length) {
      end = barr.Length;
    }
  }

  public bool hasMoreCharacters() {
    if (next >= end) {
      return false;
    }
    return true;
  }

  /// <summary>
  /// Decoding errors surface as NoSuchElementException carrying the SQLException's message.
  /// </summary>
  public int nextCharacter() {
    try {
      return charSet.decode(this);
    } catch (SQLException exception) {
      throw new NoSuchElementException(exception.getMessage());
    }
  }
}
}
}
