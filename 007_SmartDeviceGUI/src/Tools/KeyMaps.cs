using System;
using System.Collections.Generic;
using System.Linq;

namespace SmartDeviceGUI.Tools
{
    /// <summary>
    /// Character layouts for the four on-screen keyboard pages. Each list is indexed by key
    /// position, so its order is the key order and its length the key count.
    /// </summary>
    public static class KeyMaps
    {
        private static List<char> _ucLetters;
        private static List<char> _lcLetters;
        private static List<char> _ucSymbols;
        private static List<char> _lcSymbols;
        public static List<char> ucLetters
        {
            get{
                return _ucLetters;
            }
        }
        public static List<char> lcLetters
        {
            get
            {
                return _lcLetters;
            }
        }
        public static List<char> ucSymbols
        {
            get
            {
                return _ucSymbols;
            }
        }
        public static List<char> lcSymbols
        {
            get
            {
                return _lcSymbols;
            }
        }
        /// <summary>
        /// Every list holds 46 entries laid out as four rows of ten and one of six. A replacement
        /// string must keep this count.
        /// </summary>
        static KeyMaps()
        {
            _ucLetters = new List<char>{'‰','!','\\','°','Ω','φ','µ','&','*','(',// F1, F2,   F3, F4, F5, F6, F7, F8, F9, F10
                                        ')','Q','W','E','R','T','Y','U','I','O',// Tab, Q  , W,  E,  R,  T,  T,  Y,  U,  I,  O
                                        'P','>','A','S','D','F','G','H','J','K',// P, TriangleLeft, A, S, D, F, G, H, J, K
                                        'L',':','?','^','Z','X','C','V','B','N',// L, ";", "?", Shift, Z, X, C, V, B, N  
                                        'M','{','}','=','[',']'};               //M, "{", "}", Player, [, ]
            _lcLetters = new List<char>{'%', '1','2','3','4','5','6','7','8','9',// F1, F2, F3, F4, F5, F6, F7, F8, F9, F10
                                        '0','q','w','e','r','t','y','u','i','o',// 0, q, w, e, r, t, t, y, u, i,  o
                                        'p','<','a','s','d','f','g','h','j','k',// PPP, triangleleft, a, s, d, f, g, h, j, k
                                        'l',';','/','-','z','x','c','v','b','n',// l, ";", "/", "-", z, x, c, v, b, n  
                                        'm',',','.','+', '(',')'};               //M, "{", "}", Play, [, ]

            _ucSymbols = new List<char> {'@','¡','|','£','$','€','{','}','\'','´',// F1, F2, F3, F4, F5, F6, F7, F8, F9, F10
                                        '`','Ã','Æ','Ê','Ë','È','Ÿ','Ü','Î','Ô',  // Tab, A-Dashed, A-European, E-Dashed, E-Double, E-Back, Y-Weird, U-Double, I-Reverted, O-Reverted
                                        'Õ','Å','Ä','Â','À','Á','É','Ù','Ú','Û',// P-Reverted, A-Circle, A-Double, Z-Reverted, A-BackSlash, A-Dash, E-NooDash, U-OneDash, U-BackSlash, D-BackSlash
                                        'Ï','Ö','¿','_','Ž','Ø','Ç','Ý','ß','Ñ',// I-ReversedDash, O-Double, ?-Reversed, _, Z-Acent, O-||, Ç, Y-Acent, ß, N~
                                        '¹','²','³','≠','(',')'};

            _lcSymbols = new List<char> {'§','≤','≥','ƒ','ω','®','™','©','÷','×',// F1, F2, F3, F4, F5, F6, F7, F8, F9, F10
                                        '~','ã','æ','ê','ë','è','ÿ','ü','î','ô',// Tab, a-Turn, a-black, e-udder, e-dash, e-BackWards, y, u-double, i-wrong, o-wrong,
                                        'õ','å','ä','â','à','á','é','ù','ú','û',// p-wrong, a-177, a-double, z-wrong, a-BackSlash, a-Dash, e-dashed, u-1dash, u-backSlash, d-backSlash
                                        'ï','ö','Ð','¶','¥','ø','ç','ý','Þ','ñ',// i-odd dash, o-double, D-Odd, "-, y-odd", O-||, c-, y-dash, p-dash, n-~
                                        '¼','½','¾','±','(','Ç'};                   // 1/2, 1/2, ¾, +-, space, Ç
        }
        /// <summary>
        /// The list is changed in place, so anyone holding the list returned by the property sees
        /// the new keys.
        /// </summary>
        public static void SetUcLetters(string letters)
        {
            SetkeyChars(_ucLetters, letters);
        }

        public static void SetLcLetters(string letters)
        {
            SetkeyChars(_lcLetters, letters);
        }

        public static void SetUcSymbols(string symbols)
        {
            SetkeyChars(_ucSymbols, symbols);
        }

        public static void SetLcSymbols(string symbols)
        {
            SetkeyChars(_lcSymbols, symbols);
        }

        private static void SetkeyChars(List<char> keyList, string keyStr)
        {
            // A string of the wrong length is ignored without any error, keeping the current
            // layout. A null string throws.
            if (keyStr.Length == keyList.Count)
            {
                for(int i = 0; i < keyStr.Length; i++)
                { keyList[i] = keyStr[i]; }
            }
        }
    }
}
