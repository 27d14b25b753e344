/*
 * A cursor that moves forward over a fixed string, used by hand-written parsers. Callers test
 * EndOfText, look at the current character with Peek, and advance with MoveNext or GetNext; they
 * can skip whitespace and cut out spans with Extract.
 */
namespace DalvoVel
{
    public class TextParser
    {
        public TextParser(string TextString)
        {
            _baseString = TextString;
            _position = 0;
        }
        private string _baseString;
        private int _position;

        public string GetBaseStringCopy()
        {
            return _baseString;
        }

        public bool EndOfText
        {
            get
            {
                // Any position at or beyond the length counts as the end, including positions set
                // past it through Position.
                return _position >= _baseString.Length;
            }
        }

        public char Peek()
        {
            // There is no bounds check here: at the end of the text the string indexer throws, so
            // callers test EndOfText first.
            return _baseString[_position];
        }

        public int Position
        {
            get
            {
                return _position;
            }
            set
            {
                _position = value;
            }
        }
        public void MoveNext()
        {
            _position += 1;
        }

        /// <summary>
        /// Both ends are inclusive, so Extract(2, 4) returns three characters. An end before the
        /// start gives an empty string, and the position never moves.
        /// </summary>
        public string Extract(int start, int end)
        {
            if (end < start)
            {
                return "";
            }
            return _baseString.Substring(start, end - start + 1);
        }
        public void MovePastWhitespace()
        {
            // EndOfText is tested first, so Peek is never reached past the end.
            while (!EndOfText && CharIsWhiteSpace(Peek()))
            {
                MoveNext();
            }
        }

        /// <summary>
        /// Only space, carriage return, line feed and tab count as whitespace for CharIsWhiteSpace
        /// and MovePastWhitespace.
        /// </summary>
        public static char[] WhiteSpaceChars = new char[] { ' ', '\r', '\n', '\t' };

        public static bool CharIsWhiteSpace(char ValueToTest)
        {
            foreach (char c in WhiteSpaceChars)
            {
                if (c == ValueToTest)
                {
                    return true;
                }
            }
            return false;
        }

        public char GetNext()
        {
            char C = Peek();
            MoveNext();
            return C;
        }
        /// <summary>
        /// Returns the next NumChars characters and moves the position past them.
        /// </summary>
        public string GetNext(int NumChars)
        {
            int StartPoint = _position;
            _position += NumChars;
            return _baseString.Substring(StartPoint, NumChars);
        }

    }
}
