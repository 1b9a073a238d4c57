/*
 * Two view modes: thumbnails or a detailed list.
 */
namespace Demo.Objects;

internal enum StiViewMode
{
    Thumbnails,
    DetailedList
}
