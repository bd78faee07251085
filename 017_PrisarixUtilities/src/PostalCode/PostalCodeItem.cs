/*
 * Change-notifying row for one postal code entry, holding the code, three address parts, a
 * Furigana string and an index. Each setter goes through NotifyBase.SetField.
 */
using Prisarix.Core;

namespace Prisarix.Utilities.PostalCode
{
   public class PostalCodeItem : NotifyBase
   {
      #region "定数と変数"

      private string _postalCode;
      private string _address1;
      private string _address2;
      private string _address3;
      private string _furigana;
      private int _index;

      #endregion

      #region "プロパティ"

      public string PostalCode
      {
         get { return _postalCode; }
         set { SetField(ref _postalCode, value); }
      }


      public string Address1
      {
         get { return _address1; }
         set { SetField(ref _address1, value); }
      }


      public string Address2
      {
         get { return _address2; }
         set { SetField(ref _address2, value); }
      }


      public string Address3
      {
         get { return _address3; }
         set { SetField(ref _address3, value); }
      }


      public string Furigana
      {
         get { return _furigana; }
         set { SetField(ref _furigana, value); }
      }


      public int Index
      {
         get { return _index; }
         set { SetField(ref _index, value); }
      }


      /// <summary>
      /// Recomputed on every read by joining the three parts. A null part adds nothing, since C#
      /// string concatenation treats null as empty.
      /// </summary>
      public string Address => Address1 + Address2 + Address3;

      #endregion
   }
}
