/*
 * Lays out a report's sections either onto pages (RenderPages) or as a flat stream of bricks for a
 * host report (InternalRenderSubreport), and exposes the event and script hooks that rendering
 * fires. Page mode walks the group tree through RenderGroupLevel and RenderDetailRecords and sends
 * each section through a deferred queue so keep-together sections can be held back and replayed on
 * a fresh page. Brick mode mirrors the same walk through RenderGroupBricks and RenderDetailBricks
 * and records keep-together spans and repeat offsets as brick positions instead of breaking pages.
 * Both walks push a group data scope and a section-stack entry per group, reset running sums after
 * the children, and move to the group's last record before rendering its footer so aggregates see
 * the whole group.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using C1.Report.ScriptEngine;
using C1.Report.Serialization;
using C1.Document;
using C1.Document.Serialization;
using C1.Document.Util;
using C1.Report.Rendering;

namespace C1.Report
{
	public partial class FlexReport
	{
		/// <summary>
		/// When the queue has a target section type, the section is not drawn at once: each field's
		/// non-null running value is captured with it, its height is measured, and it is queued.
		/// The queue is replayed when all entries fit and the target section arrives; when they no
		/// longer fit, a page is started in the column of the first queued entry and the queue is
		/// replayed there. Both deferred paths return false.
		/// </summary>
		private bool RenderSection(Section section, DeferredSectionQueue context, DataHandler dataHandler)
		{
			if (context.SectionType == SectionTypeEnum.Undefined)
			{
				return RenderSection(section);
			}
			// Stays null when no field has a running value, so sections without running fields
			// queue no list.
			List<Tuple<FieldBase, object>> columns = null;
			FieldBase field;
			object oFieldValue;
			foreach (var oField in section.Fields)
			{
				field = (FieldBase)oField;
				oFieldValue = field.GetRunningValue();
				if (oFieldValue != null)
				{
					if (columns == null)
					{
						columns = new List<Tuple<FieldBase, object>>();
					}
					columns.Add(new Tuple<FieldBase, object>(field, oFieldValue));
				}
			}
			section.ComputeLayoutHeight(false, true);
			context.Entries.Add(new DeferredSectionQueue.DeferredSection(this, dataHandler, section, columns));
			if (CanFitDeferredSections(context.Entries))
			{
				if (section.Type == context.SectionType)
				{
					ReplayDeferredSections(context);
				}
			}
			else
			{
				// render section forcibly
				int oldLevel = columnSpecs.ActiveIndex;
				columnSpecs.ActiveIndex = context.Entries[0].ColumnIndex;
				StartNewPage(true, null);
				columnSpecs.ActiveIndex = oldLevel;
				ReplayDeferredSections(context);
			}
			return false;
		}

		/// <summary>
		/// Reserves room for a repeated group footer by shrinking the page bottom by the footer's
		/// height, which is stored in Width. Expanded sizing (multi-column footer) lowers only
		/// Bottom; Collapsed lowers both Bottom and MaxBottom. Hidden or non-repeating footers, and
		/// multi-column footers in a column layout other than Down, reserve nothing and keep Sizing
		/// at its default. RenderGroupLevel gives the space back before drawing the footer.
		/// </summary>
		private ColumnSpec CreateGroupFooterInfo(Group group, DataScope parentDataScope)
		{
			ColumnSpec context = new ColumnSpec {Group = group, DataScope = parentDataScope, Visible = true};
			Section footerSection = group.SectionFooter;
			if (!footerSection.Visible || !footerSection.Repeat)
			{
				return context;
			}
			if (currentPageLayout.ColumnCount > 1 && footerSection.UseColumnLayout &&
				Layout.ColumnLayout != ColumnLayoutEnum.Down)
			{
				return context;
			}
			using (DataScopeHolder groupSectionRenderer = new DataScopeHolder(scriptContext, parentDataScope))
			{
				//Go at last record to properly calculate fields which uses Column,Aggregate, Running operators
				parentDataScope.DataHandler.MoveLast();
				footerSection.ComputeLayoutHeight(false, true);
				context.Width = footerSection.RenderHeight;
			}
			if (currentPageLayout.ColumnCount > 1 && footerSection.UseColumnLayout)
			{
				context.Sizing = ColumnSizing.Expanded;
				currentPageLayout.Bottom -= context.Width;
			}
			else {
				context.Sizing = ColumnSizing.Collapsed;
				currentPageLayout.MaxBottom -= context.Width;
				currentPageLayout.Bottom -= context.Width;
			}
			return context;
		}

		/// <summary>
		/// Renders one group node: header, then either the next group level for each child node or
		/// the detail records, then the footer. Returns true when a detail run was padded to
		/// RecordsPerPage, which at level 0 triggers a page break unless isFirstGroup is set. The
		/// last child at each level inherits the caller's isFirstGroup while the others get false,
		/// so the final top-level group (passed true by RenderPages) does not start a trailing
		/// page.
		/// </summary>
		private bool RenderGroupLevel(IExecutionContext context, GroupCollection g, int levelNo, GroupNode tocNode, bool isFirstGroup, DeferredSectionQueue renderContext)
		{
			Group group = g[levelNo];
			group.ResetOutlineLabel();
			// Keep-together targets are set only when no break is pending and BreakMode is off;
			// KeepWholeGroup keeps an outer group's target if one is already set (anything other
			// than Detail or Undefined).
			if (breakType == BreakType.None) {
				switch (group.KeepTogether) {
				case KeepTogetherEnum.KeepWholeGroup:
					if (!BreakMode) {
						if (renderContext.SectionType == SectionTypeEnum.Detail ||
							renderContext.SectionType == SectionTypeEnum.Undefined) {
							renderContext.SectionType = group.SectionFooter.Type;
						}
					}
					break;
				case KeepTogetherEnum.KeepFirstDetail:
					if (!BreakMode) {
						renderContext.SectionType = SectionTypeEnum.Detail;
					}
					break;
				}
			}
			// Positions the shared handler on the group's first record before the scope is built
			// over it.
			renderContext.Handler.SetBookmark(tocNode.List.GetFirstRecord());
			GroupDataScope groupDataScope = new GroupDataScope(group, group.Name, tocNode, renderContext.Handler);
			scriptContext.PushDataScope(groupDataScope);
			PushSectionStack(new GroupAreaNode { Group = group });
			group.SectionFooter.PrecalculateFieldValues();

			var tocInfo = Rendering.OutlineInfo.Build(group.OutlineLabel, group.Name, group.OutlineParent);
			if (tocInfo != null)
			{
				formatter.AddNode(tocInfo, null);
			}

			// The footer reservation is pushed before the header renders so the header and
			// children already lay out against the reduced bottom.
			ColumnSpec groupRenderContext = CreateGroupFooterInfo(group, groupDataScope);
			columnSpecs.Add(groupRenderContext);
			// BreakMode is captured before the header renders, and is set afterwards only when it
			// was already on, the header reports true, and the header repeats.
			bool pagesCreated = BreakMode;
			if (RenderSection(@group.SectionHeader, renderContext, renderContext.Handler) && @group.SectionHeader.Repeat && pagesCreated)
			{
				BreakMode = true;
			}

			// Child levels render with the next column spec active; it is lowered again after this
			// group's spec is removed.
			columnSpecs.ActiveIndex++;
			bool needForNewPage;
			if (levelNo < g.Count - 1)
			{
				needForNewPage = false;
				GroupNodeList groupNodeList = (GroupNodeList)tocNode.List;
				for (int i = 0; i < groupNodeList.Count - 1; i++)
				{
					needForNewPage |= RenderGroupLevel(context, g, levelNo + 1, groupNodeList[i], false, renderContext);
				}
				needForNewPage |= RenderGroupLevel(context, g, levelNo + 1, groupNodeList[groupNodeList.Count - 1], isFirstGroup, renderContext);
			}
			else
			{
				needForNewPage = RenderDetailRecords(context, groupDataScope.DataHandler, renderContext);
			}
			// Fields whose Section value as an int is at least levelNo*2+6, or is zero, have their
			// running sums reset; for levelNo 1 that limit is 8.
			int maxLevel = (levelNo * 2) + 6;
			foreach (var f in fields)
			{
				if(((int)f.Section >= maxLevel) || ((int)f.Section == 0))
				{
					f.ResetRunningSum();
				}
			}

			// Returns the space reserved by CreateGroupFooterInfo so the footer itself can use it;
			// this must happen before the footer renders.
			switch (groupRenderContext.Sizing)
			{
			case ColumnSizing.Expanded:
				currentPageLayout.Bottom += groupRenderContext.Width;
				break;
			case ColumnSizing.Collapsed:
				currentPageLayout.Bottom += groupRenderContext.Width;
				currentPageLayout.MaxBottom += groupRenderContext.Width;
				break;
			}

			// Moving to the last record lets footer fields computed from the current record
			// reflect the group's end.
			groupDataScope.DataHandler.MoveLast();
			RenderSection(@group.SectionFooter, renderContext, renderContext.Handler);

			columnSpecs.RemoveAt(columnSpecs.Count - 1);
			columnSpecs.ActiveIndex--;
			if (tocInfo != null)
			{
				formatter.EndNode();
			}
			PopSectionStack();

			scriptContext.PopDataScope();
			if (needForNewPage && !isFirstGroup && levelNo <= 0)
			{
				StartNewPage(true, null);
			}
			return needForNewPage;
		}

		/// <summary>
		/// Renders every record through the detail section, starting a page after each
		/// RecordsPerPage records, then pads the last page with extra detail renders. With
		/// RecordsPerPage 5 and 3 records, two more renders follow and true is returned; with 10
		/// records the loop ends at count 5 and returns false. With zero records and RecordsPerPage
		/// 5, five padding renders run.
		/// </summary>
		private bool RenderDetailRecords(IExecutionContext context, DataHandler dataHandler, DeferredSectionQueue renderContext)
		{
			var recordCount = 0;
			var recordsPerPage = RecordsPerPage;
			Section detailSection = sections.Detail;
			dataHandler.MoveFirst();
			while (!dataHandler.EOF())
			{
				if (recordsPerPage > 0 && recordCount == recordsPerPage)
				{
					// The holder wraps the page start around the handler's current position, so
					// page-header rendering does not lose the record about to be drawn.
					using (BookmarkHolder bookmarkHolder = new BookmarkHolder(dataHandler))
					{
						StartNewPage(true, null);
						recordCount = 0;
					}
				}
				RenderSection(detailSection, renderContext, dataHandler);
				recordCount++;
				renderContext.RenderedCount++;
				// Progress runs from 0.1 to 0.9 over the whole report; 50 of 100 records reports
				// 0.5. This call throws when the operation was cancelled.
				context.LongOperationThrowIfCancelled(0.1 + (0.8 * renderContext.RenderedCount / renderContext.TotalCount));
				dataHandler.MoveNext();
			}
			if (recordsPerPage > 0 && recordCount < recordsPerPage)
			{
				for (int i = recordCount; i < recordsPerPage; i++)
				{
					RenderSection(detailSection, renderContext, dataHandler);
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Skips label positions on the first page in Labels layout. With LabelOffset 7 and 3
		/// columns, two full rows are skipped (currentY grows by twice the detail height),
		/// rendering starts in column 2 (currentX grows by one column width), and BreakMode is
		/// false. With LabelOffset 2 no row is skipped and BreakMode becomes true.
		/// </summary>
		private void ApplyLabelOffset()
		{
			if ((this.LabelOffset <= 0) || (this.Layout.ColumnLayout != ColumnLayoutEnum.Labels) || (this.Layout.Columns <= 1))
			{
				return;
			}

			int newOffset = this.LabelOffset / Layout.Columns;
			currentColumnIndex = (this.LabelOffset % Layout.Columns) + 1;
			currentY   += this.Sections.Detail.Height * newOffset;
			currentX           += this.Layout.Width * (currentColumnIndex - 1);
			this.BreakMode      = (newOffset <= 0);
			columnMode          = LayoutMode.Columns;
		}

		/// <summary>
		/// Paginated render pass. Order matters: the report footer is measured at the last record
		/// before the first page starts, the report header and page header follow, then the body,
		/// the non-repeating report footer, page footers, and finally the queued post-render steps.
		/// The finally block tears down all per-render state whatever the outcome.
		/// </summary>
		private void RenderPages(IExecutionContext context)
		{
			try
			{
				postRenderSteps = new List<DeferredAction>();

				InitializeRendering(context);
				breaksList = new Breaks();
				pendingBreaks = new Breaks();
				columnSpecs = new ColumnSpecList();
				hasKeepTogether = true;

				// The footer height is computed with data at the last record and the handler is
				// returned to the first record before any page exists.
				MoveDataToLastRecord();
				sections.Footer.ComputeLayoutHeight(false, true);
				MoveDataToFirstRecord();
				StartNewPage(false, null);

				columnMode = LayoutMode.Normal;

				// The report header's result decides whether the page header is drawn on this
				// first page; a pending break from the header is applied before it.
				bool isGoingToNextColumn = RenderSection(sections.Header);
				if (breakType != BreakType.None)
				{
					StartNewPage(breakType == BreakType.Column, null);
					breakType = BreakType.None;
				}
				hasKeepTogether = false;

				bool pageHeaderRendered = true;
				// The page header is drawn once per page segment (horizontal pages), each spanning
				// either the full printable width or, without horizontal splitting, just the
				// columns' width. When FC.L returns true for the first segment's remaining height
				// and the header height, the header is dropped on every segment.
				if (isGoingToNextColumn == false || layout.PageHeader == HdrFtrEnum.AllPages || layout.PageHeader == HdrFtrEnum.NotWithReportFtr)
				{
					Section pageHeaderSection = sections.PageHeader;

					double maxRenderHeight = 0;
					for (int iSegment = 0; iSegment < currentPageLayout.Columns.Count; iSegment++)
					{
						currentDescriptor = currentPageLayout.Columns[iSegment];
						pageHeaderSection.ComputeLayoutHeight(false, true);

						if (pageHeaderSection.Visible)
						{
							double renderHeight = pageHeaderSection.RenderHeight;
							if (iSegment == 0 && FC.L(currentPageLayout.Bottom - currentY, renderHeight))
							{
								pageHeaderRendered = false;
								break; // break for segment loop
							}

							if (BehaviorOptions.AllowHorizontalSplitting)
							{
								RenderFooterSection(pageHeaderSection, currentDescriptor.MarginLeft, currentY,
									currentDescriptor.PageWidth - currentDescriptor.MarginRight, currentY + renderHeight);
							}
							else
							{
								RenderFooterSection(pageHeaderSection,
									currentDescriptor.MarginLeft, currentY,
									currentDescriptor.MarginLeft + (currentPageLayout.ColumnWidth * currentPageLayout.ColumnCount), currentY + renderHeight);
							}
							maxRenderHeight = Math.Max(maxRenderHeight, renderHeight);
						}
					}
					// Body layout starts below the tallest segment header, and the page's top is
					// moved down by the same amount.
					if (pageHeaderRendered)
					{
						currentY += maxRenderHeight;
						bottomPosition = currentY;
						maxBottom = currentY;
						currentPageLayout.Top += maxRenderHeight;
					}
				}

				context.LongOperationThrowIfCancelled(0.1);
				currentDescriptor = currentPageLayout.Columns[0];
				// BreakMode follows whether the page header was drawn.
				this.BreakMode = pageHeaderRendered;

				// Body

				if (dataHandler == global::EmptyDataHandler.Instance)
				{
					RenderSection(sections.Detail);
				}
				else
				{
					// One queue is shared across the whole body so keep-together blocks can span
					// group boundaries; TotalCount feeds progress.
					DeferredSectionQueue renderContext = new DeferredSectionQueue { TotalCount = this.dataHandler.Count, Handler = this.dataHandler };
					if (groupNodeList != null)
					{
						for (int i = 0; i < groupNodeList.Count - 1; i++)
						{
							RenderGroupLevel(context, groups, 0, groupNodeList[i], false, renderContext);
						}
						RenderGroupLevel(context, groups, 0, groupNodeList[groupNodeList.Count - 1], true, renderContext);
					}
					else
					{
						ApplyLabelOffset();
						RenderDetailRecords(context, dataHandler, renderContext);
					}
				}

				MoveDataToLastRecord();

				// A repeating report footer is not drawn here; isLastPage is set only around this
				// call.
				if (sections.Footer.Repeat == false)
				{
					isLastPage = true;
					RenderSection(sections.Footer);
					isLastPage = false;
				}

				RenderPageFooters(currentY);
				AddPages(currentPageLayout);
				// Only the last segment's page number is reported as the ending page.
				OnEndPage(currentPageLayout.Columns[currentPageLayout.Columns.Count - 1].PageNo);

				foreach (DeferredAction step in postRenderSteps)
				{
					step.Execute(this);
				}

				RenderDocument.DocumentInfo = reportInfo.ToDocumentInfo();
			}
			catch (MaxPagesExceededException)
			{
				foreach (DeferredAction step in postRenderSteps)
				{
					step.Execute(this);
				}
			}
			finally
			{
				CloseReportScripts();
				FinalizeRendering();
				breakType = BreakType.None;
				pageDataScope = null;
				bookmarkIndex = -1;
				currentPageLayout = null;
				currentDescriptor = null;
				breaksList = null;
				pendingBreaks = null;
				columnSpecs = null;
				postRenderSteps = null;
				currentGroupArea = null;
				defaultStyle = null;
				groupFooterStyle = null;
				detailStyle = null;
			}
		}

		/// <summary>
		/// Brick-mode counterpart of section rendering: runs the OnPrint script, styles the brick
		/// and sends it to the sink. Column bricks are collected until Layout.Columns of them exist
		/// and then sent as one combined row; a non-column brick first flushes any partial row.
		/// context.Position counts sink entries and is copied into every open block's EndPosition.
		/// Returns null when the section produced no layout.
		/// </summary>
		private RenderedBrick RenderSectionBricks(Section section, BrickRenderContext context)
		{
			RenderedBrick brick = GetSectionLayout(section);
			if (brick != null)
			{
				ExecuteOnPrintScript(section);
				section.ApplyStyle((SectionRenderBrick)brick);
				if (Layout.Columns > 1 && brick.ColumnMode == LayoutMode.Columns)
				{
					context.Bricks.Add(brick);
					if (context.Bricks.Count >= Layout.Columns)
					{
						brickSink.AddBrick(BrickLayout.CombineColumns(context.Bricks, Layout.Width));
						context.Position++;
						context.Bricks = new BrickCollection<RenderedBrick>();
					}
				}
				else
				{
					if (context.Bricks.Count > 0)
					{
						brickSink.AddBrick(BrickLayout.CombineColumns(context.Bricks, Layout.Width));
						context.Position++;
						context.Bricks = new BrickCollection<RenderedBrick>();
					}
					brickSink.AddBrick(brick);
					context.Position++;
				}
				for (BrickRenderContext.OpenBlock block = context.CurrentBlock; block != null; block = block.Parent)
				{
					block.EndPosition = context.Position;
				}
			}
			// Walked backwards so RemoveAt does not skip entries. A keep whose section type
			// matches closes: a keep bound at position 4 closed at position 9 gets
			// KeepTogetherCount 5. An unbound keep binds to the first brick produced after it was
			// opened, recording the position after that brick was added.
			for (int i = context.PendingKeeps.Count - 1; i >= 0; i--)
			{
				BrickRenderContext.PendingKeep keep = context.PendingKeeps[i];
				if (section.Type == keep.SectionType)
				{
					if (keep.Brick != null)
					{
						keep.Brick.KeepTogetherCount = context.Position - keep.Position;
					}
					context.PendingKeeps.RemoveAt(i);
				}
				else if (keep.Brick == null && brick != null)
				{
					keep.Brick = brick;
					keep.Position = context.Position;
				}
			}
			if (brick != null)
			{
				// The group area records the first and latest fragments of the group, but only for
				// groups owned by this report.
				GroupAreaNode area = CurrentSectionBinding;
				if (area != null && area.Group.ParentReport == this)
				{
					if (area.StartArea == null)
					{
						area.StartArea = brick.RenderFragment;
					}
					area.EndArea = brick.RenderFragment;
				}
			}
			return brick;
		}

		/// <summary>
		/// Renders a group node as bricks. Keep-together requests become pending keeps closed later
		/// by RenderSectionBricks, and a block is pushed so the span of sink entries for this group
		/// can be measured. Unlike the page pass, every child is rendered the same way and no
		/// footer space is reserved.
		/// </summary>
		private void RenderGroupBricks(IExecutionContext context, GroupCollection g, int levelNo, GroupNode tocNode, bool isFirstGroup, BrickRenderContext renderContext)
		{
			Group group = g[levelNo];
			group.ResetOutlineLabel();
			switch (group.KeepTogether)
			{
			case KeepTogetherEnum.KeepWholeGroup:
				renderContext.PendingKeeps.Add(new BrickRenderContext.PendingKeep { SectionType = group.SectionFooter.Type });
				break;
			case KeepTogetherEnum.KeepFirstDetail:
				renderContext.PendingKeeps.Add(new BrickRenderContext.PendingKeep { SectionType = SectionTypeEnum.Detail });
				break;
			}
			renderContext.Handler.SetBookmark(tocNode.List.GetFirstRecord());
			GroupDataScope groupDataScope = new GroupDataScope(group, group.Name, tocNode, renderContext.Handler);
			scriptContext.PushDataScope(groupDataScope);
			PushSectionStack(new GroupAreaNode { Group = group });
			renderContext.PushBlock();
			group.SectionFooter.PrecalculateFieldValues();

			var tocInfo = Rendering.OutlineInfo.Build(group.OutlineLabel, group.Name, group.OutlineParent);
			if (tocInfo != null)
			{
				RenderTracker.BeginOutline(tocInfo);
			}

			RenderedBrick headerBrick = RenderSectionBricks(group.SectionHeader, renderContext);
			if (levelNo < g.Count - 1)
			{
				GroupNodeList groupNodeList = (GroupNodeList)tocNode.List;
				for (int i = 0; i < groupNodeList.Count; i++)
				{
					RenderGroupBricks(context, g, levelNo + 1, groupNodeList[i], false, renderContext);
				}
			}
			else
			{
				RenderDetailBricks(context, groupDataScope.DataHandler, renderContext);
			}
			int maxLevel = (levelNo * 2) + 6;
			foreach (FieldBase f in fields)
			{
				if (((int)f.Section >= maxLevel) || ((int)f.Section == 0))
				{
					f.ResetRunningSum();
				}
			}

			groupDataScope.DataHandler.MoveLast();
			RenderedBrick footerBrick = RenderSectionBricks(group.SectionFooter, renderContext);
			BrickRenderContext.OpenBlock block = renderContext.PopBlock();
			// A repeated header stores the distance forward to the group's end and a repeated
			// footer the distance back to its start; with StartPosition 3 and EndPosition 8 these
			// are 4 and -4.
			if (headerBrick != null && headerBrick.IsRepeated)
			{
				headerBrick.GroupOffset = block.EndPosition - block.StartPosition - 1;
			}
			if (footerBrick != null && footerBrick.IsRepeated)
			{
				footerBrick.GroupOffset = block.StartPosition - block.EndPosition + 1;
			}
			if (tocInfo != null)
			{
				RenderTracker.EndOutline();
			}
			PopSectionStack();
			scriptContext.PopDataScope();
		}

		private bool RenderDetailBricks(IExecutionContext context, DataHandler dataHandler, BrickRenderContext renderContext)
		{
			var recordCount = 0;
			var recordsPerPage = RecordsPerPage;
			Section detailSection = sections.Detail;
			dataHandler.MoveFirst();
			RenderedBrick lastBrick = null;
			while (!dataHandler.EOF())
			{
				if (recordsPerPage > 0 && recordCount == recordsPerPage)
				{
					// In brick mode the page break is placed after the last brick instead of
					// starting a page. No break is placed when the last record produced no brick.
					if (lastBrick != null)
					{
						lastBrick.ForcePageBreak |= ForcePageBreakEnum.After;
					}
					recordCount = 0;
				}
				lastBrick = RenderSectionBricks(detailSection, renderContext);
				recordCount++;
				dataHandler.MoveNext();
			}
			if (recordsPerPage > 0 && recordCount < recordsPerPage)
			{
				for (int i = recordCount; i < recordsPerPage; i++)
				{
					RenderSectionBricks(detailSection, renderContext);
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Copies each supplied value into the parameter with the same name and drops the cached
		/// table of every data source that references it, so the next open re-queries. An unknown
		/// name throws; a null collection does nothing.
		/// </summary>
		private void ApplyReportParameters(ReportParameterValues parameterValues)
		{
			if (parameterValues == null)
			{
				return;
			}
			foreach (ReportParameterValue parameterValue in parameterValues)
			{
				ReportParameter parameter = (ReportParameter)Parameters.FindByName(parameterValue.Name);
				if (parameter == null)
				{
					throw new Exception(string.Format(Strings.SubreportParameterNotFound, ReportName, parameterValue.Name));
				}
				parameter.Value = parameterValue.Value.Value;
				foreach (DataSource dataSource in DataSources)
				{
					if (dataSource.IsParameterReferenced(parameter))
					{
						dataSource.ClearCachedTable();
					}
				}
			}
		}

		/// <summary>
		/// In brick mode the already-open handler decides. Otherwise the named data source is
		/// opened with the filter after parameters are applied, checked for rows, and closed in the
		/// finally block even when opening throws. A blank or unknown data source name yields
		/// false.
		/// </summary>
		internal bool HasReportData(string filterExpression, ReportParameterValues parameterValues)
		{
			if (brickSink != null)
			{
				return dataHandler != null && !dataHandler.Empty;
			}
			if (string.IsNullOrEmpty(dataSourceName))
			{
				return false;
			}
			DataSource dataSource = dataSources.FindByName(dataSourceName);
			if (dataSource == null)
			{
				return false;
			}
			try
			{
				ApplyReportParameters(parameterValues);
				scriptEngine.Reset();
				dataSource.Open(filterExpression);
				return !dataSource.IsHandlerEmpty;
			}
			finally
			{
				dataSource.Close();
			}
		}

		/// <summary>
		/// Renders this report as a nested report into the brick sink. The setup order is needed:
		/// parameters before global scripts and validation, validation before opening data, and
		/// data open before scripts are parsed and fields sorted. Header, body and footer go
		/// through the brick path, and a partial row of column bricks is flushed at the end. The
		/// finally block closes scripts and data, resets engine and context, and undoes the
		/// per-section and per-group preparation even when rendering throws.
		/// </summary>
		public virtual void InternalRenderSubreport(IExecutionContext context, string filterExpression, ReportParameterValues parameterValues)
		{
			try
			{
				isFirstPass = false;
				ApplyReportParameters(parameterValues);
				// Text is measured with the master report's context, so nested reports lay out
				// text the same way as their host.
				m_measureContext = MasterReport.MeasureContext;
				scriptEngine.Reset();
				RunGlobalScripts();
				var errors = new List<ParameterValidationError>();
				InternalValidateParameters(errors, context);
				if (errors.Count > 0)
				{
					// Validation errors are collected first, then reported as a single exception.
					throw new Exception(Strings.InvalidReportParameters);
				}
				OpenDataSource(filterExpression);
				ScriptContext.ParseGlobalScripts();
				SortFields();
				foreach (Section section in sections)
				{
					section.BeforeRender();
				}
				foreach (Group group in groups)
				{
					group.DeinitOutlineLabel();
				}
				dataHandler.MoveFirst();
				BrickRenderContext renderContext = new BrickRenderContext { Handler = dataHandler, Bricks = new BrickCollection<RenderedBrick>() };
				RenderSectionBricks(sections.Header, renderContext);
				if (dataHandler == global::EmptyDataHandler.Instance)
				{
					RenderSectionBricks(sections.Detail, renderContext);
				}
				else if (groupNodeList != null)
				{
					for (int i = 0; i < groupNodeList.Count; i++)
					{
						RenderGroupBricks(context, groups, 0, groupNodeList[i], false, renderContext);
					}
				}
				else
				{
					RenderDetailBricks(context, dataHandler, renderContext);
				}
				dataHandler.MoveLast();
				RenderSectionBricks(sections.Footer, renderContext);
				if (renderContext.Bricks.Count > 0)
				{
					brickSink.AddBrick(BrickLayout.CombineColumns(renderContext.Bricks, Layout.Width));
				}
			}
			finally
			{
				CloseReportScripts();
				scriptEngine.Reset();
				scriptContext.Reset();
				CloseDataSource();
				currentGroupArea = null;
				foreach (Section section in sections)
				{
					section.AfterRender();
				}
				foreach (Group group in groups)
				{
					group.DeinitOutlineLabelAgain();
				}
				m_measureContext = null;
				defaultStyle = null;
				groupFooterStyle = null;
				detailStyle = null;
			}
		}

		/// <summary>
		/// Steps added here run after all pages exist, both on normal completion and when the page
		/// limit stops rendering.
		/// </summary>
		internal void AddRenderPostProcessor(DeferredAction action)
		{
			postRenderSteps.Add(action);
		}

		public TextBrick BuildErrorMessageBrick(FieldBase field, string caption, Exception ex)
		{
			return CreateErrorMessageBrick(field, caption, ex.Message);
		}

		/// <summary>
		/// Builds a paragraph of the caption in the group footer style followed by the message in
		/// the detail style. A nested report borrows the three styles from its master the first
		/// time; the master ensures its own defaults.
		/// </summary>
		internal TextBrick CreateErrorMessageBrick(FieldBase field, string caption, string errorMessage)
		{
			if (defaultStyle == null)
			{
				FlexReport r = MasterReport;
				r.EnsureDefaultStyles();
				if (r != this)
				{
					defaultStyle = r.defaultStyle;
					groupFooterStyle = r.groupFooterStyle;
					detailStyle = r.detailStyle;
				}
			}

			var paragraph = new RenderParagraph();
			paragraph.Style.Parents = defaultStyle;

			var pt = new RenderParagraphText();
			pt.Text = caption;
			pt.Style.Parents = groupFooterStyle;
			paragraph.Content.Add(pt);

			pt = new RenderParagraphText();
			pt.Text = errorMessage;
			pt.Style.Parents = detailStyle;
			paragraph.Content.Add(pt);

			return new TextBrick(field) { RenderObject = paragraph, RenderFragment = new RenderParagraphFragment(paragraph) };
		}

		internal IC1TextMeasurementContext MeasureContext
		{
			get { return m_measureContext; }
		}

		internal GroupAreaNode CurrentSectionBinding
		{
			get { return currentGroupArea; }
		}

		internal DataHandler ActiveDataHandler
		{
			get { return dataHandler; }
		}

		internal List<FieldBase> RenderFields
		{
			get { return fields.Items; }
		}

		internal ScriptEngine.ScriptEngine ScriptEngineInstance
		{
			get { return scriptEngine; }
		}

		public ReportScriptContext ScriptContext
		{
			get { return scriptContext; }
		}

		internal List<C1Page> MasterPages
		{
			// Null when there is no master page set yet, unlike Pages, which reads the master's
			// loaded set directly.
			get { return MasterReport?.renderingPageSet?.Pages; }
		}

		protected override List<C1Page> Pages
		{
			get { return MasterReport.loadedPageSet.Pages; }
		}

		public C1Document RenderDocument
		{
			get { return MasterReport?.renderingPageSet?.Document; }
		}

		public FlexReport MasterReport
		{
			// Walks up through brickSink parents until it reaches a report with no brickSink.
			get
			{
				if (brickSink == null)
					return this;
				return brickSink.ParentReport.MasterReport;
			}
		}

		internal IBrickSink RenderTracker
		{
			get { return brickSink; }
			set { brickSink = value; }
		}

		/// <summary>
		/// Accepts only a valid, unexpired license whose version string starts with "v", has a year
		/// number in characters 1 to 4 and a release digit at character 6; the product build must
		/// not exceed (year + 1) * 10 + release. Any other form yields false.
		/// </summary>
		internal static bool IsVersionValid()
		{
			LicenseInfo license = SpreadLicenseProvider.ValidateLicense(typeof(FlexReport));
			bool isValid = false;
			if (!string.IsNullOrEmpty(license.Version) && license.Status == LicenseStatus.Valid && !license.IsExpired)
			{
				string version = license.Version;
				int year, release;
				if (version.StartsWith("v", StringComparison.OrdinalIgnoreCase) && int.TryParse(version.Substring(1, 4), out year) && int.TryParse(version.Substring(6, 1), out release))
				{
					isValid = license.Product.Version.Build <= (year + 1) * 10 + release;
				}
			}
			return isValid;
		}

		/// <summary>
		/// When no value is cached, caches true; a cached value is returned as is.
		/// </summary>
		internal static bool IsFeatureEnabled()
		{
			if (!cachedRightToLeft.HasValue)
			{
				cachedRightToLeft = true;
			}
			return cachedRightToLeft.Value;
		}

		/// <summary>
		/// Each call advances the counter, so keys are unique per counter run; from 0 the first key
		/// ends in "1".
		/// </summary>
		internal string NextBookmarkKey()
		{
			pageNumberValue++;
			return "@FLXR@" + pageNumberValue.ToString();
		}

		/// <summary>
		/// The serializer settings are assigned before Deserialize reads them.
		/// </summary>
		internal void DeserializeReport(XmlNodeWrapperBase node, string basePath, C1FormatVersion formatVersion, IList<XmlNodeWrapperBase> reportNodes, C1ReportSerializer.ReportNodeLookup nodeLookup = null)
		{
			m_serializer.FormatVersion = formatVersion;
			m_serializer.ReportNodes = reportNodes;
			m_serializer.nodeLookup = nodeLookup;
			m_serializer.BasePath = basePath;
			m_serializer.Deserialize(node, (IC1Serializable)this);
		}

		/// <summary>
		/// The StartReport event fires before the global script runs.
		/// </summary>
		internal void RunGlobalScripts()
		{
			OnStartReport();
			scriptContext.Execute(new Script(globalScriptsValue, c_ScriptNameGlobalScripts, true), true);
		}

		/// <summary>
		/// The EndReport event fires before the close script runs; both page and brick passes call
		/// this in their finally blocks.
		/// </summary>
		internal void CloseReportScripts()
		{
			OnEndReport();
			scriptContext.Execute(onCloseValue, c_ScriptNameOnClose, true);
		}

		internal void ExecuteOnPrintScript(Section section)
		{
			OnPrintSection(section);
			scriptContext.Execute(section.OnPrint, string.Format("{0}.OnPrint", section.Name), true);
		}

		internal void ExecuteOnFormatScript(Section section)
		{
			OnStartSection(section);
			scriptContext.Execute(section.OnFormat, string.Format("{0}.OnFormat", section.Name), true);
		}

		internal void ExecuteOnOpenScript()
		{
			scriptContext.Execute(OnOpen, c_ScriptNameReportOnOpen, true);
		}

		/// <summary>
		/// The page number comes from the master report, so nested reports report the host's page.
		/// </summary>
		internal void ExecuteOnPageScript()
		{
			OnStartPage(MasterReport.Page);
			scriptContext.Execute(OnPage, c_ScriptNameReportOnPage, true);
		}

		/// <summary>
		/// This report's handler is asked first, then each ancestor in turn; ancestors not exposing
		/// script objects are skipped but the walk continues past them to their parents.
		/// </summary>
		internal object FindScriptObject(string name)
		{
			object result = OnGetScriptObject(name);
			if (result != null)
				return result;
			for (FlexReport parent = ParentReport; parent != null; parent = parent.ParentReport)
			{
				if (parent.ExposeScriptObjects)
				{
					result = parent.OnGetScriptObject(name);
					if (result != null)
						return result;
				}
			}
			return null;
		}

		/// <summary>
		/// Errors bubble to the top-level report, which logs them as Error or Warning by severity.
		/// If the error event leaves it unhandled the exception is rethrown; otherwise the OnError
		/// script runs. Page number is 0 when no page is current.
		/// </summary>
		public void DoOnError(Exception exception, bool fatal)
		{
			FlexReport parent = ParentReport;
			if (parent != null)
			{
				parent.DoOnError(exception, fatal);
				return;
			}
			AddToLog(fatal ? LogEntrySeverity.Error : LogEntrySeverity.Warning, exception.Message);
			if (!OnReportError(currentDescriptor == null ? 0 : currentDescriptor.PageNo, exception, fatal))
				throw exception;
			scriptContext.Execute(onErrorValue, c_ScriptNameReportOnError, false);
		}

		internal void NotifyNoReportData()
		{
			OnNoReportData();
			scriptContext.Execute(onNoDataValue, c_ScriptNameReportOnNoData, true);
		}

		/// <summary>
		/// During the first pass this always returns false, even when the base allows continuing.
		/// </summary>
		public override bool OnLongOperation(double complete, bool canCancel)
		{
			if (!base.OnLongOperation(complete, canCancel))
				return false;
			return !isFirstPass;
		}

		protected override ParameterCollection CreateParametersCollection()
		{
			return new ReportParameterCollection { Owner = this };
		}

		protected virtual void OnStartReport()
		{
			if (StartReport != null)
				StartReport(this, EventArgs.Empty);
		}

		protected virtual void OnEndReport()
		{
			if (EndReport != null)
				EndReport(this, EventArgs.Empty);
		}

		protected virtual object OnGetScriptObject(string name)
		{
			if (GetScriptObject != null)
			{
				ReportGetScriptObjectEventArgs e = new ReportGetScriptObjectEventArgs(name);
				GetScriptObject(this, e);
				return e.Object;
			}
			return null;
		}

		/// <summary>
		/// Without a handler, non-fatal errors count as handled and fatal ones do not, so fatal
		/// errors rethrow in DoOnError.
		/// </summary>
		protected virtual bool OnReportError(int pageNo, Exception exception, bool fatal)
		{
			if (ReportError != null)
			{
				var e = new ReportErrorEventArgs(pageNo, exception, fatal);
				ReportError(this, e);
				return e.Handled;
			}
			return !fatal;
		}

		protected virtual void OnNoReportData()
		{
			if (NoData != null)
				NoData(this, EventArgs.Empty);
		}

		protected virtual void OnPrintSection(Section section)
		{
			if (PrintSection != null)
				PrintSection(this, new ReportEventArgs(MasterReport.Page, section.Type));
		}

		protected virtual void OnStartSection(Section section)
		{
			if (StartSection != null)
				StartSection(this, new ReportEventArgs(MasterReport.Page, section.Type));
		}

		protected virtual void OnStartPage(int pageNo)
		{
			if (StartPage != null)
				StartPage(this, new ReportEventArgs(pageNo));
		}

		protected virtual void OnEndPage(int pageNo)
		{
			if (EndPage != null)
				EndPage(this, new ReportEventArgs(pageNo));
		}

		/// <summary>
		/// Ignored while zoomLevel is nonzero. Otherwise the loaded pages are flagged as new under
		/// the render lock so readers see a consistent state, the report is marked dirty, and
		/// listeners are told.
		/// </summary>
		public virtual void OnReportDefinitionChanged()
		{
			if (zoomLevel != 0)
				return;
			lock (renderLock)
			{
				if(loadedPageSet != null)
					loadedPageSet.IsNew = true;
			}
			Dirty = true;
			if (ReportDefinitionChanged != null)
				ReportDefinitionChanged(this, EventArgs.Empty);
		}

		protected virtual ScriptEngine.ScriptEngine CreateScriptEngine()
		{
			return new ScriptEngine.ScriptEngine();
		}

		/// <summary>
		/// Builds the script engine and context before the collections that take this report as
		/// owner. A default data source named "Main" is created and selected. Group sections are
		/// added for the current group count.
		/// </summary>
		protected override void Init()
		{
			base.Init();

			scriptEngine    = CreateScriptEngine();
			scriptContext   = new ReportScriptContext(this);

			renderLock = new object();
			fields          = new FieldCollection2(this);
			sections        = new SectionCollection(this);
			groups          = new GroupCollection(this);
			dataSources     = new DataSourceCollection(this);
			dataSources.ItemList.Add(new DataSource { ParentReport = this, name = "Main" });
			dataSourceName  = "Main";
			fontsCollection = new FontDataCollection(this);
			fontsCollection.PropertyChanged += OnLayoutPropertyChanged;
			layout          = new Layout(this);
			behaviorSettings = new BehaviorOptions(this);
			backgroundWatermark = new Watermark(this);
			overlayValue    = new Watermark(this);
			reportInfo      = new ReportInfo();
			reportInfo.PropertyChanged += OnRightToLeftPropertyChanged;
			paginatedPageSet = new RenderedPageSet(CreateDocument());
			unpaginatedPageSet = new RenderedPageSet(CreateDocument());
			doEventsValue     = true;
			exposeScriptObjectsValue         = false;
			ignoreScriptErrorsValue     = true;
			sections.AddGroupSections(groups.Count);
		}


		#region render result
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void InternalClearContent()
		{
		}

		/// <summary>
		/// Returns the first page, in page order, holding a fragment with the bookmark, with that
		/// fragment's bounds; null for a blank bookmark or no match.
		/// </summary>
		private C1BookmarkPosition FindBookmarkPosition(RenderedPageSet doc, string bookmark)
		{
			if (string.IsNullOrEmpty(bookmark))
				return null;

			for (var i = 0; i < doc.Pages.Count; i++)
			{
				var page = doc.Pages[i];
				if (page.HasFragments)
				{
					var fragment = page.Fragments.FindBookmark(bookmark);
					if (fragment != null)
						return new C1BookmarkPosition(i, fragment.GetPageBounds());
				}
			}

			return null;
		}

		/// <summary>
		/// A script action runs its script and regenerates the report. A render action optionally
		/// loads a new template (exceptions from loading are caught and rendering continues),
		/// applies parameter values by name while skipping names not found, and regenerates. Both
		/// return null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override C1BookmarkPosition InternalExecuteAction(C1DocumentAction action, IExecutionContext context)
		{
			var sa = action as ExecuteScriptAction;
			if (sa != null)
			{
				ScriptContext.Execute(sa.Script, "OnNavigate", false);
				ResetPageCount();
				InternalGenerate(context);
				return null;
			}

			var ra = action as RenderReportAction;
			if (ra != null)
			{
				if (ra.ReportTemplate != null && ra.ReportTemplate.Length > 0)
				{
					try
					{
						SetReportDefinition(ra.ReportTemplate, false);
					}
					catch
					{
					}
				}

				if (ra.ParameterValues != null && ra.ParameterValues.Count > 0)
				{
					foreach (var p in ra.ParameterValues)
					{
						var rp = (Parameter)Parameters.FindByName(p.Key);
						if (rp != null)
							rp.Value = p.Value;
					}
				}

				ResetPageCount();
				InternalGenerate(context);
			}
			return null;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override C1BookmarkPosition InternalGetLinkTargetPosition(C1LinkTargetBase linkTarget, IExecutionContext context)
		{
			// Read under the render lock so a render in progress cannot swap page sets mid-lookup.
			lock (renderLock)
			{
				// Rendered pages are preferred, and loadedPageSet is used when none exist.
				var doc = (renderingPageSet != null) ? renderingPageSet : loadedPageSet;
				var lt = linkTarget as C1LinkTarget;
				if (lt != null)
					return FindBookmarkPosition(doc, lt.Bookmark);
			}

			return null;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override C1Page InternalGetPage(int pageIndex, IExecutionContext context)
		{
			// Pages come only from the loaded set; null when none is loaded.
			lock (renderLock)
			{
				var doc = loadedPageSet;
				return doc == null ? null : doc.Pages[pageIndex];
			}
		}

		/// <summary>
		/// Returns the first entry whose value the script engine compares equal to the given value,
		/// or null.
		/// </summary>
		private LabeledValue FindLabeledValue(LabeledValues values, object value)
		{
			foreach (LabeledValue v in values)
			{
				if (ScriptEngineInstance.Compare(v.Value, value) == 0)
					return v;
			}
			return null;
		}
		#endregion
	}
}
