/*
 * Maps each account registration method to the lowercase text used in analytics events, so Google
 * becomes "google".
 */
using System;
using Mobile.Domain.CId;

namespace Mobile.Infrastructure.Analytic.Events.Handlers.Extensions
{
  public static class CIdAccountRegistrationMethodExtensions
  {
    public static string ToAnalyticString(this CIdAccountRegistrationMethod registrationMethod)
    {
      switch (registrationMethod)
      {
        case CIdAccountRegistrationMethod.Email:
          return "email";
        case CIdAccountRegistrationMethod.Facebook:
          return "facebook";
        case CIdAccountRegistrationMethod.Google:
          return "google";
        case CIdAccountRegistrationMethod.Apple:
          return "apple";
        // Any value outside the four listed cases throws ArgumentOutOfRangeException instead of
        // returning a fallback string.
        default:
          throw new ArgumentOutOfRangeException(nameof(registrationMethod), registrationMethod, null);
      }
    }
  }
}
