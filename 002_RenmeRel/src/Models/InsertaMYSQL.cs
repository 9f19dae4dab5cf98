/*
 * Row shape in which every field, totals and dates included, is a string, so callers must format
 * values as text first.
 */
namespace RenmeRel.Models;

public class InsertaMYSQL
{
    public string id { get; set; }
    public string total { get; set; }
    public string date_created { get; set; }
    public string description { get; set; }
    public string name { get; set; }
    public string number_card { get; set; }
    public string email { get; set; }
    public string order_id { get; set; }
    public string edo_pdf { get; set; }
}
