using Newtonsoft.Json;
using System.Collections.Generic;

public class Delta
{
    /*
     * Ops stands for 'operations' and holds the list of operations
     * that are written as JSON objects.
     */

    [JsonProperty("ops")]
    public List<Operation> Ops { get; set; }

    /*
     * The Delta constructor creates an instance of this class
     * with an empty list of operations.
     */

    public Delta()
    {
        Ops = new List<Operation>();
    }

}

public abstract class Operation
{
    [JsonProperty("insert", NullValueHandling = NullValueHandling.Ignore)]
    public object Insert { get; set; }

    [JsonProperty("delete", NullValueHandling = NullValueHandling.Ignore)]
    public int? Delete { get; set; }

    [JsonProperty("retain", NullValueHandling = NullValueHandling.Ignore)]
    public int? Retain { get; set; }

    [JsonProperty("attributes", NullValueHandling = NullValueHandling.Ignore)]
    public Attributes Attributes { get; set; }
}

/*
 * The InsertOperation class inherits from the Operation abstract class
 * and will be used as a convenience class for insert operations
 * representation in our Delta object.
 */
public class InsertOperation : Operation
{
    /*
     * The InsertOperation constructor will accept two parameters
     * which value will be assigned to Insert property and
     * Attributes property respectively.
     */
    public InsertOperation(string text, Attributes attributes = null)
    {
        Insert = text;
        Attributes = attributes;
    }

    /* We defined another constructor, which we will use for insertion
     * of other types (for example embedded images). This constructor
     * accepts Embed object instead of string. Because we have defined
     * Insert property as object type, we can put any value type (string,
     * int, float etc.) or a reference type (class or array).
     */
    public InsertOperation(Embed embed, Attributes attributes = null)
    {
        Insert = embed;
        Attributes = attributes;
    }
}

public class DeleteOperation : Operation
{
    public DeleteOperation(int length)
    {
        Delete = length;
    }
}

public class RetainOperation : Operation
{
    public RetainOperation(int length, Attributes attributes = null)
    {
        Retain = length;
        Attributes = attributes;
    }
}

/*
 * Attributes class is an optional part of an operation and
 * allows us to represent formatting for text in our document.
 */
public class Attributes
{
    /*
     * This class includes four properties: Bold, Italic, Underline and Link.
     * The bool? type is nullable, so we can assign null value to it.
     * The Link property represents a link attribute that allows us to use text as hyperlink
     * to somewhere.
     */
    [JsonProperty("bold", NullValueHandling = NullValueHandling.Ignore)]
    public bool? Bold { get; set; }

    [JsonProperty("italic", NullValueHandling = NullValueHandling.Ignore)]
    public bool? Italic { get; set; }

    [JsonProperty("underline", NullValueHandling = NullValueHandling.Ignore)]
    public bool? Underline { get; set; }

    [JsonProperty("link", NullValueHandling = NullValueHandling.Ignore)]
    public string Link { get; set; }

}

/*
 * This is an embed object that will allow us to use not only text
 * for our document, but also embed other objects (images and videos)
 * into the document.
 */
public class Embed
{
    /*
     * This class as well as Attributes has two properties that are also marked
     * with JSON property NullValueHandling. That allows us to hold null value
     * in one of the properties of the Embed object.
     */
    [JsonProperty("image", NullValueHandling = NullValueHandling.Ignore)]
    public string Image { get; set; }

    [JsonProperty("video", NullValueHandling = NullValueHandling.Ignore)]
    public string Video { get; set; }
}
