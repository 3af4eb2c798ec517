using StringLookup;

namespace LookupStrings
{
    internal class AppBootstrap
    {
        /// <summary>
        /// Numéros des étapes du moteur dans la barre de progression (Suivi.NbEtapes)
        /// </summary>
        public enum EtapeMoteur
        {
            RechercherDifferences = 5,
            ImportFichiers = 6,
            AnonymiserMedicaments = 8,
            AnonymiserRpss = 9,
            Sauvegarde = 11,
            Rapport = 12
        }

        public class ConstantStrings
        {
            public static string BasePrefix;

            public static string FirstSegment;

            public static string SecondSegment;

            public static string ThirdSegment;

            public static string FourthSegment;

            public static string FifthSegment;

            public static string SixthSegment;

            public static string SeventhSegment;

            public static string EighthSegment;

            public static string NinthSegment;

            public static string TenthSegment;

            public static string EleventhSegment;

            public static string TwelfthSegment;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            static ConstantStrings()
            {
                BasePrefix = StringTable.GetString(0);
                FirstSegment = BasePrefix + StringTable.GetString(26);
                SecondSegment = BasePrefix + StringTable.GetString(130);
                ThirdSegment = BasePrefix + StringTable.GetString(198);
                FourthSegment = BasePrefix + StringTable.GetString(278);
                FifthSegment = BasePrefix + StringTable.GetString(386);
                SixthSegment = BasePrefix + StringTable.GetString(466);
                SeventhSegment = BasePrefix + StringTable.GetString(538);
                EighthSegment = BasePrefix + StringTable.GetString(610);
                NinthSegment = BasePrefix + StringTable.GetString(710);
                TenthSegment = BasePrefix + StringTable.GetString(770);
                EleventhSegment = BasePrefix + StringTable.GetString(866);
                TwelfthSegment = BasePrefix + StringTable.GetString(974);
            }

        }

    }

}
