// A stand-in for Unity, the host program: the keys held, set by the host program stand-in.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None,
        Return,
        Escape,
        Space,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow,
        DownArrow,
        RightArrow,
        LeftArrow
    }

    public static class Input
    {
        private static HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key)
        {
            return keys.Contains(key);
        }

        /// <summary>
        /// Stand-in only: the keys held from now on.
        /// </summary>
        public static void SetKeys(IEnumerable<KeyCode> held)
        {
            keys = new HashSet<KeyCode>(held);
        }
    }
}
