/*
 * Holds an email and password pair, set through the constructor and writable afterward.
 */
namespace RenmeRel.Models;

public class Login
{
    public Login(string email, string password)
    {
        this.email = email;
        this.password = password;
    }

    public string email { get; set; }
    public string password { get; set; }
}
