/*
 * Declares one call that encrypts clear text with a pass key.
 */
using System;

namespace Sage.Pastel.Partner.Shared
{
    public interface MyNorsaToInterface
    {
        String Encrypt(String clearText, String passKey);
    }
}
