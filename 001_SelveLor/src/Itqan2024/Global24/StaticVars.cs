using System;
using System.Collections.Generic;
using SelveLor.Classes;

namespace SelveLor.Itqan2024.Global24
{
    /// <summary>
    /// State that the 2024 invoice and order screens keep between screens: the item types read so
    /// far and the stage log of a save.
    /// </summary>
    public static partial class StaticVars
    {
        /// <summary>
        /// The type of each item id read so far; emptied whenever items or their types change.
        /// </summary>
        public static Dictionary<string, ItemsTypes24> ItemIdType = new Dictionary<string, ItemsTypes24>();
        /// <summary>
        /// When on, every stage of a save is written to the stage log.
        /// </summary>
        public static bool ErrorLogOption = false;

        public static void ResetStaticVars()
        {
            ItemIdType.Clear();
        }

        /// <summary>
        /// Writes one stage (Start, End, Error) of the save of a document (type and id) to the
        /// stage log when ErrorLogOption is on.
        /// </summary>
        public static void LogStageInner(string docType, string docId, string stage, string text)
        {
            if (ErrorLogOption)
                Global.Functions.AppendLog("Stages", docType + " " + docId + " " + stage + text);
        }
    }
}
