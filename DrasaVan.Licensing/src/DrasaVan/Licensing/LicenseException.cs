/*
 * Sealed exception carrying a message and, through the second constructor, an inner cause.
 */
using System;

namespace DrasaVan.Licensing;

public sealed class LicenseException : Exception
{
    public LicenseException(string message) : base(message)
    {
    }

    public LicenseException(string message, Exception inner) : base(message, inner)
    {
    }
}
