using Cysharp.Text;

namespace DrasaVan.Core.Models;

/// <summary>Flattens subject text for one display line.</summary>
public static class SubjectText
{
   /// <summary>
   /// Collapses runs of whitespace and control characters to single spaces and
   /// drops them at the start and end, so the subject fits on one line.
   /// </summary>
   public static string SingleLine(string subject)
   {
      if (string.IsNullOrEmpty(subject))
         return "";

      using var sb = ZString.CreateStringBuilder();
      var pendingSpace = false;
      var startedLine = false;
      foreach (var c in subject)
      {
         if (char.IsWhiteSpace(c) || char.IsControl(c))
         {
            // A space is only owed after visible text, so leading whitespace is dropped.
            if (startedLine) pendingSpace = true;
            continue;
         }

         // The pending space is written only before the next visible character, so trailing runs
         // vanish: " a\r\n\tb " becomes "a b".
         if (pendingSpace)
         {
            sb.Append(' ');
            pendingSpace = false;
         }

         sb.Append(c);
         startedLine = true;
      }

      // Subjects made only of whitespace or control characters yield "".
      return sb.ToString();
   }
}
