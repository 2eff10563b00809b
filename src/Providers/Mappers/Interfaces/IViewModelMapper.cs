/*
 * Two-way mapping between a view type and a model type, with one overload filling a given view.
 */
namespace LANBERO.Domain.Service.Providers.Mappers.Interfaces
{
    public interface IViewModelMapper<TView, TModel> where TView : class where TModel : class
    {
        TView Map(TModel model, TView view);
        TView Map(TModel model);
        TModel Map(TView view);
    }
}
