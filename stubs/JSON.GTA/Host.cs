// Stand-in for the host program's library JSON.GTA (account store, program folder, express types and
// prompt texts): only the members the plug-in calls, written from its callers.
using JSON.GTA.EntLib;
using System;
using System.IO;

namespace JSON.GTA
{
    public enum LogisticsCompany
    {
        SF,
        SFHaiWai
    }

    /// <summary>
    /// The host's stored account lines of each carrier, one file a carrier under the program folder.
    /// </summary>
    public static class LogisticsClientHelper
    {
        static string GetFile(LogisticsCompany company)
        {
            return Path.Combine(AppUtility.ExecPath, "Logistics", "Clients", company + ".txt");
        }

        public static string[] Read(LogisticsCompany company)
        {
            var file = GetFile(company);
            return File.Exists(file) ? File.ReadAllLines(file) : null;
        }

        public static void Save(LogisticsCompany company, string[] lines)
        {
            var file = GetFile(company);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllLines(file, lines);
        }
    }

    public static class LogisticsHelper
    {
        /// <summary>
        /// The host's sandbox setting: the environment variable JSON_GTA_SANDBOX set to 1.
        /// </summary>
        public static bool IsSandBox()
        {
            return Environment.GetEnvironmentVariable("JSON_GTA_SANDBOX") == "1";
        }
    }
}

namespace JSON.GTA.EntLib
{
    public static class AppUtility
    {
        /// <summary>
        /// The folder the program runs from.
        /// </summary>
        public static string ExecPath
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }
    }
}

namespace JSON.GTA.ComponentModel
{
    public class ExpressType
    {
        public ExpressType(string name, string code)
        {
            Name = name;
            Code = code;
        }

        public string Name { get; private set; }

        public string Code { get; private set; }
    }
}

namespace JSON.GTA.BasicLibrary
{
    /// <summary>
    /// The host's confirmation prompts.
    /// </summary>
    public static class Confirms
    {
        public const string SubmitAllItems = "确定要提交全部订单吗？";
        public const string RemoveSubmitted = "是否移除已提交的订单？";
        public const string ResetAllItems = "确定要重置全部订单吗？";
        public const string RemoveCurrentItem = "确定要移除当前订单吗？";
        public const string ResetCurrentItem = "确定要重置当前订单吗？";
        public const string SubmitCurrentItem = "确定要提交当前订单吗？";
    }
}
