/*
 * Declares an empty class that holds no fields, properties or methods.
 */
namespace cv10_seriak
{
    class ProcessLine
    {
    }
}
