/*
 * Builds the content presenter for a control template: it creates a ContentPresenter named
 * PART_ContentPresenter, registers it in the template's name scope and binds its background,
 * content and padding to the templated parent.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using System;
namespace CompiledAvaloniaXaml
{
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    public partial class ContentPresenterTemplates
    {
        private partial class XamlClosure_64
        {
            public static object BuildContentPresenter(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var presenter = new ContentPresenter();
                context.IntermediateRoot = presenter;
                // Property setup runs between BeginInit and EndInit, so the presenter is marked
                // initialized only after its name and bindings are in place.
                presenter.BeginInit();
                presenter.Name = "PART_ContentPresenter";
                // Registering the name lets lookups by "PART_ContentPresenter" in this name scope
                // find the presenter.
                context.AvaloniaNameScope.Register("PART_ContentPresenter", presenter);
                presenter.Bind(ContentPresenter.BackgroundProperty, new TemplateBinding(TemplatedControl.BackgroundProperty));
                presenter.Bind(ContentPresenter.ContentProperty, new TemplateBinding(ContentControl.ContentProperty));
                presenter.Bind(ContentPresenter.PaddingProperty, new TemplateBinding(TemplatedControl.PaddingProperty));
                presenter.EndInit();
                return presenter;
            }
        }
    }
}
