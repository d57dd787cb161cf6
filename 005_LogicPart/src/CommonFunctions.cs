using System;
using System.Reflection;

namespace LogicPart
{
    /// <summary>
    /// Both the assembly name and the code base are upper-cased before the replace, so the returned
    /// directory path is upper case as well.
    /// </summary>
    public static class CommonFunctions
    {
        public static string GetAssamblyDirectoryPath()
        {
            string genName = string.Empty;
            string RunningDLLFileName = string.Empty;
            string s = string.Empty;
            try
            {
                genName = Assembly.GetExecutingAssembly().GetName().Name.ToUpper();
                RunningDLLFileName = Assembly.GetExecutingAssembly().GetName().CodeBase.ToUpper();
                s = RunningDLLFileName.Replace(genName + ".DLL", string.Empty).Replace("FILE:///", string.Empty);

            }
            catch (Exception)
            {
                throw;
            }

            return s;
        }

    }
}
