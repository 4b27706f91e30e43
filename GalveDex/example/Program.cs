using System;
using GalveDex;

namespace GalveDexExample
{
    /// <summary>
    /// Ví dụ: GalveDexExample.exe UtoV|VtoU|VtoT "chuỗi" — in chuỗi đã chuyển bảng mã.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("Cách dùng: GalveDexExample UtoV|VtoU|VtoT \"chuỗi\"");
                return 1;
            }
            Console.OutputEncoding = new System.Text.UTF8Encoding(false);
            Console.WriteLine(new ConvertFont(args[1], args[0]).values);
            return 0;
        }
    }
}
