/*
 * Maps a DTO to a model, optionally into an existing model instance.
 */
namespace LANBERO.Domain.Service.Providers.Mappers.Interfaces
{
    public interface IDTOMapper<TDto, TModel> where TModel : class
    {
        TModel Map(TDto dto, TModel? model = null);
    }
}
