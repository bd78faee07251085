/*
 * Hashes passwords with BCrypt, which salts each hash, and verifies input against a stored hash; a
 * null password counts as empty.
 */
using BCrypt.Net;

namespace Prisarix.Core.Utils;

public class AccountUtils
{

    public string GetHashPassword(string password)
    {
        password = password ?? "";

        
        return BCrypt.Net.BCrypt.HashPassword(password);
    }

    public bool VerifyPassword(string inputPassword, string hash)
    {
        inputPassword = inputPassword ?? "";
        return BCrypt.Net.BCrypt.Verify(inputPassword, hash);
    }
}
