/*
 * Wraps a single order_id string with no checks.
 */
namespace RenmeRel.Models;

public class orderId_ValidoMySQL
{
    public string order_id { get; set; }
}
