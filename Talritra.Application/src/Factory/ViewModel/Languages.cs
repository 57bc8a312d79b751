using System.Collections.Generic;

namespace Talritra.Application.Factory.ViewModel {
    public static class Languages {
        /// <summary>
        /// Null for a null model.
        /// </summary>
        public static global::Talritra.Application.ViewModel.Languages Generate(IEnumerable<Model.Language> model) {
            return model is null ? null : new() { Model = model };
        }

        /// <summary>
        /// The view model itself, as the selector's DataContext.
        /// </summary>
        public static global::Talritra.Application.ViewModel.Languages Build(global::Talritra.Application.ViewModel.Languages viewModel) {
            return viewModel;
        }
    }
}
