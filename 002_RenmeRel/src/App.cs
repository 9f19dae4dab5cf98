using Microsoft.Extensions.Configuration;

namespace RenmeRel
{
    public partial class App : Application
    {
        /// <summary>
        /// File name of the ticket PDF; empty until one is written.
        /// </summary>
        public static string Namepdf = "";

        /// <summary>
        /// Remaining time of the seat hold, shared by the pages of the purchase.
        /// </summary>
        public static TimeOnly Timer_Venta;

        /// <summary>
        /// 1 when an advance-purchase fare applies.
        /// </summary>
        public static int ncveDesAnt;

        public static IConfiguration _Config;

        public App()
        {
            MainPage = new MainPage();
        }
    }
}
