namespace Toolkit.Common
{
    /// <summary>
    /// Context handed to an application page: its data context (the view model) and its
    /// navigation context.
    /// </summary>
    public class PageContext : IApplicationPageContext
    {
        /// <summary>
        /// The context of a page navigated to without one.
        /// </summary>
        private static readonly PageContext empty = new PageContext(null);

        /// <summary>
        /// Initializes a new instance of the PageContext class.
        /// </summary>
        /// <param name="dataContext">The page's data context.</param>
        public PageContext(object dataContext)
            : this(dataContext, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PageContext class.
        /// </summary>
        /// <param name="dataContext">The page's data context.</param>
        /// <param name="navigationContext">The page's navigation context.</param>
        public PageContext(object dataContext, object navigationContext)
        {
            this.DataContext = dataContext;
            this.NavigationContext = navigationContext;
        }

        /// <summary>
        /// Gets the context with neither a data context nor a navigation context.
        /// </summary>
        public static PageContext Empty
        {
            get
            {
                return empty;
            }
        }

        /// <summary>
        /// Gets the navigation context, if any.
        /// </summary>
        public object NavigationContext { get; private set; }

        /// <summary>
        /// Gets the data context, if any.
        /// </summary>
        public object DataContext { get; private set; }
    }
}
