using System;
using System.Text;

internal unsafe partial class Module1
{
        /// <summary>
        /// Writes str into a native text buffer of size bytes, cut so that the terminating zero fits,
        /// in the encoding that new string(sbyte*) reads back.
        /// </summary>
        internal static unsafe void CopyString(string str, sbyte* dest, int size)
        {
            byte[] bytes = Encoding.Default.GetBytes(str ?? "");
            int length = Math.Min(bytes.Length, size - 1);
            for (int i = 0; i < length; i++)
            {
                dest[i] = (sbyte)bytes[i];
            }
            dest[length] = 0;
        }
}
