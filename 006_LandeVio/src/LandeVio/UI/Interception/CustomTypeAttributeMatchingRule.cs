using System;
using System.Reflection;

using Microsoft.Practices.Unity.InterceptionExtension;

namespace LandeVio.UI.Interception
{
   /// <summary>
   /// The custom matching rule.
   /// </summary>
   public sealed class CustomTypeAttributeMatchingRule : IMatchingRule
   {
      #region Fields

      /// <summary>
      /// Type of the attribute.
      /// </summary>
      private readonly Type m_attributeType;

      /// <summary>
      /// Inherited.
      /// </summary>
      private readonly bool m_inherited;

      #endregion



      #region Constructors

      /// <summary>
      /// Initialize a new instance of the <see cref="CustomTypeAttributeMatchingRule"/> class.
      /// </summary>
      /// <param name="attributeType">Type of the attribute.</param>
      /// <param name="inherited">Inherited.</param>
      public CustomTypeAttributeMatchingRule(Type attributeType, bool inherited)
      {
         #region Contracts

         // A null type is rejected here, before any reflection on it.
         if (attributeType == null)
         {
            throw new ArgumentNullException("attributeType");
         }

         // IsSubclassOf is false for Attribute itself, so only strict subclasses of Attribute are
         // accepted.
         if (!attributeType.IsSubclassOf(typeof(Attribute)))
         {
            throw new ArgumentException("Type must derive from Attribute", "attributeType");
         }

         #endregion

         m_attributeType = attributeType;
         m_inherited = inherited;
      }

      #endregion



      #region Methods

      /// <summary>
      /// Determines whether the specified method matches the criteria.
      /// </summary>
      /// <param name="member">The method.</param>
      /// <returns><see langword="true"/> if the member matches; otherwise <see langword="false"/>.</returns>
      public Boolean Matches(MethodBase member)
      {
         #region Contracts

         if (member == null)
         {
            throw new ArgumentNullException("member");
         }

         #endregion

         // The attribute is looked up on the type the method was reflected from, not on the method
         // itself. Every member of a marked class therefore matches, and with inherited set a
         // marker on a base class counts too.
         Object[] attributes = member.ReflectedType.GetCustomAttributes(m_attributeType, m_inherited);
         // Any number of matching attributes counts, whether one or several.
         return attributes.Length > 0;
      }

      #endregion
   }
}
