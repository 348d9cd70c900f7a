using System;

namespace Helper
{
    public class Converter
    {
        public string RtfToText(string rtfstring) 
        {
            return "";
        }

    }
}
