using ElraFen.BimCore.Models.Parameters;
using ElraFen.Revit.Extentions.Utilities;


namespace ElraFen.Revit.Extentions.Common.Controls.SortMarkClasses.HellperClasses {
    /// <summary>
    /// Класс вспомогательных функций для дополнительных,
    /// вычисляемых параметров, используемых при задании
    /// параметров сортировки
    /// </summary>
    public static class AdditionalCalculatedParamInfoUtils {
        /// <summary>
        /// Функция строит ячейку "выбрать из настроек параметр"
        /// </summary>
        public static ParamInfo ConstructByConfigurationParamInfo() {
            // The identifier is the fixed ByConfigParamGuid, so a later check with IsByConfigParam
            // recognises this entry; the caption comes from translation, with the given English
            // text as the fallback.
            return new ParamInfo(ByConfigParamGuid, TranslationUtilities.GetText("globalCaptionParameterByConfiguration", "<Select Predefined Configuration with Parameter>"));
        }
        /// <summary>
        /// Функция строит ячейку "Создать новый параметр"
        /// </summary>
        public static ParamInfo ConstructCreateSharedParamParamInfo() {
            return new ParamInfo(CreateSharedParamGuid, TranslationUtilities.GetText("globalCaptionCreateNewSharedParameterItem", "<Create New Shared Parameter>"));
        }
        /// <summary>
        /// Функция конструирует данные о вычислимом параметре
        /// "Sort Mark Number"
        /// </summary>
        public static ParamInfo ConstructSortMarkNumberParameterData() {
            // This entry is an integer instance parameter marked read-only, so the sort mark
            // number is calculated rather than entered, and it reports its source as an external
            // instance parameter instead of one read from the element.
            return new ParamInfo() {
                Uid = CalculatedSortMarkParamGuid,
                Name = TranslationUtilities.GetText("globalCaptionSortMarkNumber", "Sort Mark Number"),
                Source = ElraFen.BimCore.Enums.ParameterSource.InstanceExternalParameter,
                ParamStorageType = Autodesk.Revit.DB.StorageType.Integer,
                IsReadOnly = true
            };
        }
        /// <summary>
        /// Текущий UID ячейки "выбрать из настроек параметр"
        /// </summary>
        public static string ByConfigParamGuid = "6D0E0173-3C21-4896-B996-9FB0F8EF743B";
        /// <summary>
        /// Текущий UID ячейки "Создать новый общий параметр"
        /// </summary>
        public static string CreateSharedParamGuid = "9F2B2CB6-2F4E-4915-B0DB-F47B31083911";
        /// <summary>
        /// Текущий UID вычислимого параметра "Sort Mark Number"
        /// </summary>
        public static string CalculatedSortMarkParamGuid ="954C61B0-1066-4FE2-89EE-4832D32C8857";
        
        /// <summary>
        /// Matching is exact and case-sensitive string equality, so an identifier that differs only
        /// in letter case, or has braces or surrounding spaces, is not recognised; a null uid
        /// simply returns false.
        /// </summary>
        public static bool IsByConfigParam(this string uid) => uid == ByConfigParamGuid;
        public static bool IsCreateSharedParamGuid(this string uid) => uid == CreateSharedParamGuid;
        public static bool IsCalculatedSortMarkParamGuid(this string uid) => uid == CalculatedSortMarkParamGuid;

    }
}
