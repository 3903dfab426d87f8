/*
 * Gives factories indexed access to a split script line's tokens, with optional stripping of
 * trailing line breaks. Missing tokens read as empty strings or 0 instead of failing.
 */
using System;
using System.Text;


namespace Shared.DataManager {

    public class SpeakDataContext {
        private readonly string[] _tokens;

        public SpeakDataContext(string[] tokens) {
            _tokens = tokens;
        }

        public string GetToken(int index, bool trimEnd = true) {
            // A null array or an index past the end returns an empty string instead of throwing.
            if(_tokens != null && _tokens.Length > index) {
                string value = _tokens[index];
                if(trimEnd) {
                    value = TrimEnd(value);
                }

                return value;
            }

            return string.Empty;
        }

        public int GetTokenInt(int index) {
            int value = 0;
            string token = GetToken(index);
            // A failed parse yields 0, so "abc" or a missing token gives 0.
            int.TryParse(token, out value);
            return value;
        }

        /// <summary>
        /// Rejoins the tokens from index onward with commas: tokens a, b, c read from 1 give "b,c".
        /// </summary>
        public string GetAllToken(int index, bool trimEnd) {
            StringBuilder builder = new StringBuilder();
            for(int i = index; i < _tokens.Length; ++i) {
                if(builder.Length > 0) {
                    builder.Append(',');
                }
                builder.Append(_tokens[i]);
            }

            string value = builder.ToString();
            if(trimEnd) {
                value = TrimEnd(value);
            }

            return value;
        }

        /// <summary>
        /// Only trailing carriage returns and line feeds are removed; spaces stay.
        /// </summary>
        public static string TrimEnd(string value) {
            return value.TrimEnd(new char[] { '\r', '\n' });
        }
    }
}
