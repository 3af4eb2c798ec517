/*
 * Holds the engine's progress step numbers and the status messages shown while it runs. Each
 * message is built once, in the static constructor, by putting the same prefix string from
 * StringTable in front of another table string. Each message then stays in a public static field
 * that any code can read or reassign.
 */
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
            /// <summary>
            /// The values are explicit and not contiguous, so reordering members leaves them
            /// unchanged, and a new member needs its own explicit number.
            /// </summary>
            RechercherDifferences = 5,
            ImportFichiers = 6,
            AnonymiserMedicaments = 8,
            AnonymiserRpss = 9,
            Sauvegarde = 11,
            Rapport = 12
        }

        public class ConstantStrings
        {
            public static string PrefixeEnCours;

            public static string MessageInitialisation;

            public static string MessageVerificationSaisie;

            public static string MessageRechercheSignature;

            public static string MessageRecuperationArchive;

            public static string MessageGenerationComparaison;

            public static string MessageImportComparaison;

            public static string MessageImportMedicaments;

            public static string MessageComparaison;

            public static string MessageAnonymisation;

            public static string MessageCinqPourCent;

            public static string MessageSauvegarde;

            public static string MessageRapports;

            /// <summary>
            /// The runtime runs this before the first access to any ConstantStrings field, so
            /// readers see the messages already built.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            static ConstantStrings()
            {
                // This must stay first because every line below reads PrefixeEnCours.
                // Concatenating a still-null string in C# yields just the other string, so the
                // prefix would be dropped with no error.
                PrefixeEnCours = StringTable.GetString(0);
                MessageInitialisation = PrefixeEnCours + StringTable.GetString(26);
                MessageVerificationSaisie = PrefixeEnCours + StringTable.GetString(130);
                MessageRechercheSignature = PrefixeEnCours + StringTable.GetString(198);
                MessageRecuperationArchive = PrefixeEnCours + StringTable.GetString(278);
                MessageGenerationComparaison = PrefixeEnCours + StringTable.GetString(386);
                MessageImportComparaison = PrefixeEnCours + StringTable.GetString(466);
                MessageImportMedicaments = PrefixeEnCours + StringTable.GetString(538);
                MessageComparaison = PrefixeEnCours + StringTable.GetString(610);
                MessageAnonymisation = PrefixeEnCours + StringTable.GetString(710);
                MessageCinqPourCent = PrefixeEnCours + StringTable.GetString(770);
                MessageSauvegarde = PrefixeEnCours + StringTable.GetString(866);
                MessageRapports = PrefixeEnCours + StringTable.GetString(974);
            }

        }

    }

}
