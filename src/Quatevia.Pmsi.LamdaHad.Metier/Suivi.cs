/*
 * Shows the progress of a multi-step processing run in a progress bar and a status label, and logs
 * each step to a file. The form's controls are stored in shared static fields through the two
 * setters. Init must run after the bar is set so its maximum matches NbEtapes. Renseigne then
 * advances the bar step by step, and the ending methods fill it and set the final text. DoEvents
 * after each update lets the window repaint during the long work.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;
using Quatevia.Pmsi.LamdaHad.Metier.Utilite;

namespace Quatevia.Pmsi.LamdaHad.Metier
{
  #region Description Public Class Suivi
  public static class Suivi
  {
    #region Public Property ProgressBarMainForm
    public static ProgressBar ProgressBarMainForm { set { MainProgressBar = value; } }
    #endregion

    #region Public Property MsgLabel
    public static Label MsgLabel { set { StatusLabel = value; } }
    #endregion

    #region Declaration des variables
    internal static ProgressBar MainProgressBar;

    internal static Label StatusLabel;

    /// <summary>
    /// Init reads this value, so changing it later only resizes the bar if Init runs again.
    /// </summary>
    public static int NbEtapes = 12;


    #endregion

    #region Public Method Init
    /// <summary>
    /// Methode d'initialisation de la barre de progression
    /// </summary>
    public static void Init()
    {
      MainProgressBar.Maximum = NbEtapes;
    }
    #endregion

    #region Public Method Renseigne
    public static void Renseigne(int noEtape, string titre)
    {
      StreamWriter writerFichierSuivi = null;
      // This runs outside the try, so a step above the bar's maximum throws before anything is
      // logged.
      MainProgressBar.Value = noEtape;
      StatusLabel.Text = titre;
      Application.DoEvents();
      try
      {
        // The true argument opens the file in append mode, which keeps earlier steps.
        writerFichierSuivi = new StreamWriter(Fic.FichierSuivi, true, Encoding.Default);
        // Gives whole minutes since the last step, using integer division: at 1000 s against a
        // stored 850 s, this is 150 / 60 = 2.
        string _ligneEcrire = "Etape n°" + noEtape + " - " + titre + " - En " + ((Environment.TickCount / 1000 - Moteur.EntierTempsCalcule) / 60);
        // Resets the reference time, so each line gives only its own step's time.
        Moteur.EntierTempsCalcule = Environment.TickCount / 1000;
        writerFichierSuivi.WriteLine(_ligneEcrire);
      }
      catch (Exception _exp)
      {
        // A write failure shows a message but does not stop the run, and the finally block still
        // closes the writer.
        MessageBox.Show("Erreur lors de l'écriture du fichier de suivi lamdaHad.txt" + _exp.Message);
      }
      finally
      {
        if (writerFichierSuivi != null)
        {
          writerFichierSuivi.Close();
        }
      }
    }
    #endregion

    #region  --- Public Method RenseigneMsgLabel
    public static void RenseigneMsgLabel(string titre)
    {
      StatusLabel.Text = titre;
      Application.DoEvents();
    }
    #endregion

    #region  --- Public Method InterrompreProgression
    public static void InterrompreProgression()
    {
      // Fills the bar and clears the label rather than showing an end message.
      MainProgressBar.Value = NbEtapes;
      StatusLabel.Text = "";
      Application.DoEvents();
    }
    #endregion

    #region --- Public Method TraitementErrone
    public static void TraitementErrone()
    {
      MainProgressBar.Value = NbEtapes;
      StatusLabel.Text = "TRAITEMENT ERRONE";
      Application.DoEvents();
    }
    #endregion

    #region  --- Public Method TraitementFini
    public static void TraitementFini()
    {
      MainProgressBar.Value = NbEtapes;
      StatusLabel.Text = "TRAITEMENT TERMINE";
      Application.DoEvents();
    }
    #endregion

    #region --- Public Method TraitementFini(String)
    public static void TraitementFini(string leTexte)
    {
      MainProgressBar.Value = NbEtapes;
      StatusLabel.Text = leTexte;
      Application.DoEvents();
    }
    #endregion
  }
  #endregion
}
