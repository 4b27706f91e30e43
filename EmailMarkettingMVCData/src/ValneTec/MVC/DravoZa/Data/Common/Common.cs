/*
 * Provides small static helpers: one pair reorders slash-separated date strings, one strips
 * diacritics from text, and one lists a range of years around the current year.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace ValneTec.MVC.DravoZa.Data.Common
{
    public class StringUtil
    {
        /// <summary>
        /// Swaps the first two slash-separated parts, so "1/2/3" becomes "2/1/3". Null, empty or
        /// anything not split into exactly three parts ("1/2") returns null.
        /// </summary>
        public static string ConvertStringToDate(string date)
        {
            char[] separator = { '/' };
            if (string.IsNullOrEmpty(date) || date == "")
                return null;

            string[] stack = date.Split(separator);
            if (stack.Length != 3)
                return null;
            return stack[1] + "/" + stack[0] + "/" + stack[2];
        }
        /// <summary>
        /// Same swap, but both moved parts are left-padded to two digits, so "1/2/3" becomes
        /// "02/01/3". The third part is kept as given.
        /// </summary>
        public static string ConvertStringToDatePadLeft(string date)
        {
            char[] separator = { '/' };
            if (string.IsNullOrEmpty(date) || date == "")
                return null;

            string[] stack = date.Split(separator);
            if (stack.Length != 3)
                return null;
            return stack[1].PadLeft(2,'0') + "/" + stack[0].PadLeft(2, '0') + "/" + stack[2];
        }
        public static string ConvertToUnsign(string str)
        {
            // FormD decomposition splits accented letters into a base letter plus combining marks.
            // This regex then removes those marks.
            Regex regex = new Regex("\\p{IsCombiningDiacriticalMarks}+");
            string strFormD = str.Normalize(System.Text.NormalizationForm.FormD);
            // d with stroke (U+0111/U+0110) has no decomposition, so it survives FormD and is
            // mapped to d/D by hand.
            return regex.Replace(strFormD, String.Empty).Replace('\u0111', 'd').Replace('\u0110', 'D');
        }
    }
   
    public class YearUtil
    {
        /// <summary>
        /// Returns eleven years in ascending order, from five before to five after the current
        /// local year.
        /// </summary>
        public static List<int> GetYears()
        {
            int year = DateTime.Now.Year;
            
            List<int> lstYear= new List<int>();
            for (int i = year-5; i<= year +5; i++)
            {
                lstYear.Add(i);
            }
            return lstYear;
        }

    }
}
