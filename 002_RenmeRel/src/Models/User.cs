/*
 * Holds a token, a user name and an email as plain strings.
 */
namespace RenmeRel.Models;

public class User
{
    public string token { get; set; }
    public string userName { get; set; }
    public string email { get; set; }
}
