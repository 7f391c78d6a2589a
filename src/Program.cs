using System;
using System.Text;

namespace OCA
{
   /// <summary>
   /// Консольный запуск теста: пол, 200 ответов, затем процентили черт и подходящие описания.
   /// </summary>
   public static class Program
   {
      /// <summary>
      /// Returns 0 after printing the result, or 1 when the input ends before the last answer.
      /// </summary>
      public static int Main()
      {
         Console.OutputEncoding = Encoding.UTF8;

         int? sex = Ask( "Ваш пол (0 - мужской, 1 - женский): ", "0", "1" );

         if( sex == null )
         {
            return 1;
         }

         Answer[] answers = new Answer[ Question.Count ];

         for( int i = 0; i < Question.Count; i++ )
         {
            int? answer = Ask( ( i + 1 ) + ". " + Question.Questions[ i ] + Environment.NewLine +
                               "(1 - да, 2 - не знаю, 0 - нет): ", "1", "2", "0" );

            if( answer == null )
            {
               return 1;
            }

            answers[ i ] = (Answer) answer;
         }

         int[] percentiles = Trait.GetPercentiles( answers, (Sex) sex );

         Console.WriteLine();

         for( int i = 0; i < percentiles.Length; i++ )
         {
            Console.WriteLine( (Traits) i + ": " + percentiles[ i ] );
         }

         foreach( PersonalText text in PersonalText.GetText( percentiles ) )
         {
            Console.WriteLine();
            Console.WriteLine( text.Result );
            Console.WriteLine( text.Description );
         }

         return 0;
      }

      /// <summary>
      /// Asks until the line is one of the values; null when the input has ended.
      /// </summary>
      private static int? Ask( string prompt, params string[] values )
      {
         string line;

         do
         {
            Console.Write( prompt );
            line = Console.ReadLine();

            if( line == null )
            {
               return null;
            }
         }
         while( Array.IndexOf( values, line ) < 0 );

         return int.Parse( line );
      }
   }
}
