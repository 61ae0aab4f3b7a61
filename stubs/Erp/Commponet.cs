// Stand-in for the maker's Commponet library: the form helpers this project calls.
using System;
using DPA.CommonLibrary;

namespace Commponet.MRM
{
    public static partial class CFormTools
    {
        /// <summary>What a form is doing with its document.</summary>
        public enum FormStatus : byte { New = 1 }

        /// <summary>Today's Shamsi date, "yyyy/MM/dd".</summary>
        public static string GetCurrentDate()
        {
            return AHelper.ToShamsi(DateTime.Now);
        }
    }
}
