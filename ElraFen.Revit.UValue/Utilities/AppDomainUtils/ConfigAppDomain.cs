using System;
using Ac.Products.Licence;

namespace ElraFen.Utilities.AppDomainUtils
{
    /// <summary>
    /// Keeps the add-in's settings in the current AppDomain's data, where every command of the
    /// host session finds them.
    /// </summary>
    public static class ConfigAppDomain
    {
        private const string Language = "ElraFen.Language";
        private const string Product = "ElraFen.Product";
        private const string SubProduct = "ElraFen.SubProduct";
        private const string HelpAddress = "ElraFen.HelpAddress";

        public static void InitAppDomain(string language, string product, string subProduct, string helpAddress)
        {
            AppDomain.CurrentDomain.SetData(Language, language);
            AppDomain.CurrentDomain.SetData(Product, product);
            AppDomain.CurrentDomain.SetData(SubProduct, subProduct);
            AppDomain.CurrentDomain.SetData(HelpAddress, helpAddress);
        }

        /// <summary>
        /// The kept language, else defaultLanguage.
        /// </summary>
        public static string GetDesiredLanguage(string defaultLanguage)
        {
            return AppDomain.CurrentDomain.GetData(Language) as string ?? defaultLanguage;
        }

        /// <summary>
        /// The kept help address, else null.
        /// </summary>
        public static string GetHelpAdress(Component component)
        {
            return AppDomain.CurrentDomain.GetData(HelpAddress) as string;
        }
    }
}
