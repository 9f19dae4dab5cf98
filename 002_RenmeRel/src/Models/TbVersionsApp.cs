/*
 * App release entry; version, compilation, download link and release date are plain strings, not
 * parsed values.
 */
namespace RenmeRel.Models;

public class tbVersionsApp
{
    public int Id { get; set; }
    public int TypeApp { get; set; }
    public string NameApp { get; set; }
    public string VersionApp { get; set; }
    public string Compilation { get; set; }
    public string UrlDownload { get; set; }
    public string ReleaseDate { get; set; }

}
