using C1.Document;
using C1.Document.Util;
using C1.Interop;
using C1.Report.Rendering;
using System;
using System.Collections.Generic;
using System.Xml;

namespace C1.Report
{
	public partial class FlexReport : C1DocumentSource, C1.Document.Serialization.IC1Serializable, IReportDefinition
	{
		/// <summary>
		/// Indexes each Reports/Report node by the text of its Name child, storing the node's full
		/// outer XML in customFieldsMap. Nodes without a Name child are skipped, and a later node
		/// with the same name overwrites an earlier one. The returned list still holds every
		/// matched node, named or not.
		/// </summary>
		private XmlNodeList LoadReportXml(C1.Document.Serialization.XmlDocumentWrapperBase document)
		{
			XmlNodeList val = document.Document.SelectNodes("Reports/Report");
			foreach (XmlNode item in val)
			{
				string innerText = item.SelectSingleNode("Name")?.InnerText;
				if (innerText != null)
				{
					customFieldsMap[innerText] = item.OuterXml;
				}
			}
			return val;
		}

		/// <summary>
		/// Renders each queued deferred section under the data scope, bookmark, group area, column
		/// index and running field values captured when it was queued, then empties the queue and
		/// restores the scope and bookmark that were current on entry. Each replay goes through
		/// RenderSection, so a replayed section can itself start new pages.
		/// </summary>
		private void ReplayDeferredSections(DeferredSectionQueue queue)
		{
			DataScope dataScope = scriptContext.DataScope;
			// The entry scope and bookmark are saved here because every loop pass overwrites both.
			int bookmark = dataScope.DataHandler.GetBookmark();
			foreach (DeferredSectionQueue.DeferredSection item in queue.Entries)
			{
				scriptContext.SetDataScope(item.Scope);
				item.Handler.SetBookmark(item.Bookmark);
				currentGroupArea = item.GroupArea;
				// Clamps the stored column index to the count of column specs; a stored 5 with 3
				// specs gives 3.
				columnSpecs.ActiveIndex = System.Math.Min(item.ColumnIndex, columnSpecs.Count);
				if (item.RebindFields != null)
				{
					// Puts back the running values captured at queue time, so aggregates print as
					// they stood then rather than as they stand now.
					foreach (Tuple<FieldBase, object> current2 in item.RebindFields)
					{
						current2.Item1.SetRunningValue(current2.Item2);
					}
				}
				RenderSection(item.Target);
			}
			queue.Entries.Clear();
			// Together with the Clear above, this leaves the queue empty and without a section
			// type.
			queue.SectionType = SectionTypeEnum.Undefined;
			scriptContext.SetDataScope(dataScope);
			dataScope.DataHandler.SetBookmark(bookmark);
		}

		/// <summary>Initializes a report.</summary>
		protected virtual void InitializeRendering(IExecutionContext context)
		{
			// renderingPageSet is reset under renderLock, the same lock BuildRenderPage holds
			// while it adds pages.
			lock (renderLock)
			{
				renderingPageSet.Reset();
			}
			isFirstPass = false;
			m_measureContext = new C1TextMeasurementContext();
			pageNumberValue = 0;
			ResetDataSources();
			scriptEngine.Reset();
			scriptContext.Reset();
			// A fresh OutlineTracker pointing back at this report; RenderGroup and the placement
			// methods call into formatter during the run.
			formatter = new OutlineTracker
			{
				c = this
			};
			// Global scripts run before parameter validation. Any validation error aborts with one
			// generic exception, and the individual errors in the list are not passed on.
			RunGlobalScripts();
			List<ParameterValidationError> list = new List<ParameterValidationError>();
			InternalValidateParameters(list, context);
			if (list != null && list.Count > 0)
			{
				throw new Exception(Strings.InvalidReportParameters);
			}
			// Each preparation step from here down has a matching teardown in FinalizeRendering.
			SortFields();
			backgroundWatermark.CreateStyleCache();
			overlayValue.CreateStyleCache();
			foreach (Section item in sections)
			{
				item.BeforeRender();
			}
			foreach (Group item2 in groups)
			{
				item2.DeinitOutlineLabel();
			}
			foreach (DataSource item3 in dataSources)
			{
				item3.PrepareSortDefinitions();
			}
			foreach (C1.Document.Parameter item4 in Parameters)
			{
				((ReportParameter)item4).NotifyChanged();
			}
			// Opening with a null argument sets dataHandler, groupNodeList and reportDataScope,
			// which every later rendering step reads.
			OpenDataSource(null);
			ScriptContext.ParseGlobalScripts();
			// Reports 1% progress and throws if the operation has been cancelled.
			context.LongOperationThrowIfCancelled(0.01);
		}

		/// <summary>Finalizes the report rendering.</summary>
		protected virtual void FinalizeRendering()
		{
			// Scripts are reset and the data source closed before the per-object teardown below.
			scriptContext.Reset();
			scriptEngine.Reset();
			CloseDataSource();
			// Replaces formatter so nothing tracked during this run stays in the next one.
			formatter = new OutlineTracker
			{
				c = this
			};
			backgroundWatermark.ClearStyleCache();
			overlayValue.ClearStyleCache();
			foreach (Section item in sections)
			{
				item.AfterRender();
			}
			foreach (Group item2 in groups)
			{
				item2.DeinitOutlineLabelAgain();
			}
			foreach (DataSource item3 in dataSources)
			{
				item3.FinishSortDefinitions();
			}
			foreach (C1.Document.Parameter item4 in Parameters)
			{
				((ReportParameter)item4).DeinitValues();
			}
			// The null check and reset make a second call skip the disposal.
			if (m_measureContext != null)
			{
				((IDisposable)m_measureContext).Dispose();
				m_measureContext = null;
			}
		}

		/// <summary>
		/// Extends the innermost group area to cover the brick's fragment: the first brick sets
		/// StartArea, every brick moves EndArea, and each enclosing area along the Next chain also
		/// gets its EndArea moved, so an outer group ends where its last nested content ends.
		/// Nothing is recorded outside a group, or for bricks whose k is page header or page
		/// footer.
		/// </summary>
		private void RegisterRenderedSection(RenderedBrick brick)
		{
			if (currentGroupArea != null && brick.k != SectionTypeEnum.PageHeader && brick.k != SectionTypeEnum.PageFooter)
			{
				if (currentGroupArea.StartArea == null)
				{
					currentGroupArea.StartArea = brick.RenderFragment;
				}
				currentGroupArea.EndArea = brick.RenderFragment;
				for (GroupAreaNode node = currentGroupArea.Next; node != null; node = node.Next)
				{
					node.EndArea = brick.RenderFragment;
				}
			}
		}

		/// <summary>
		/// Places the brick at (x, y) with the given width and its own height, stacks its
		/// sub-bricks from offset 0, adds it to the first column descriptor, grows pageSizeValue to
		/// cover its right and bottom edges, and registers it with the group areas. Example: a
		/// brick at y 10 with height 5 has Bottom 15, so the page height becomes at least 15.
		/// </summary>
		private void PlaceSectionOnCanvas(RenderedBrick brick, double x, double y, double width)
		{
			formatter.m_g(brick);
			brick.Bounds = new Rect(x, y, width, brick.Height);
			double offset = 0.0;
			LayoutBricks(brick, 0, brick.l.Count, ref offset);
			currentPageLayout.Columns[0].Bricks.Add(brick);
			pageSizeValue.Width = System.Math.Max(pageSizeValue.Width, brick.Right);
			pageSizeValue.Height = System.Math.Max(pageSizeValue.Height, brick.Bottom);
			RegisterRenderedSection(brick);
		}

		/// <summary>
		/// Unpaged counterpart of RenderSectionLayout: no breaks, no splitting and no new pages,
		/// each brick goes straight onto the canvas. Always returns true.
		/// </summary>
		private bool RenderFlowSection(RenderedBrick brick)
		{
			// When the page has several columns and the brick's mode differs from the current one,
			// placement restarts in column 1 at the left margin, below the tallest content so far.
			if (currentPageLayout.ColumnCount > 1 && columnMode != brick.m)
			{
				currentY = maxBottom;
				currentX = currentPageLayout.Columns[0].MarginLeft;
				columnMode = brick.m;
				currentColumnIndex = 1;
			}
			// Normal mode spans every column, so its width is at least column width times column count.
			// For example, 3 columns of 2.0 give 6.0, unless the brick is wider.
			if (columnMode == LayoutMode.Normal)
			{
				PlaceSectionOnCanvas(brick, currentX, currentY, System.Math.Max(currentPageLayout.ColumnWidth * currentPageLayout.ColumnCount, brick.Width));
			}
			else
			{
				PlaceSectionOnCanvas(brick, currentX, currentY, currentPageLayout.ColumnWidth);
			}
			// Column-by-column placement fills a row left to right, advancing X by ColumnWidth,
			// then starts a new row below maxBottom. Example with 3 columns: bricks 1, 2 and 3 sit
			// side by side and brick 4 starts the next row in column 1.
			if (columnMode == PageColumnMode.PageBreak && layout.Columns > 1)
			{
				maxBottom = System.Math.Max(maxBottom, brick.Bottom);
				if (currentColumnIndex >= currentPageLayout.ColumnCount)
				{
					currentColumnIndex = 1;
					currentY = maxBottom;
					currentX = currentPageLayout.Columns[0].MarginLeft;
					BreakMode = false;
				}
				else
				{
					currentColumnIndex++;
					currentX += currentPageLayout.ColumnWidth;
				}
			}
			else
			{
				// Every other case stacks bricks vertically, one below the other.
				currentY = brick.Bottom;
				maxBottom = currentY;
				if (columnMode == LayoutMode.Normal)
				{
					// bottomPosition tracks only full-width content; StartNewPage resumes from it
					// when it moves into the next column.
					bottomPosition = currentY;
				}
			}
			ApplyContainerOffsets(brick);
			return true;
		}

		/// <summary>
		/// Returns false when the section is hidden and produces no brick; RenderReport uses the
		/// result to know whether the report header or footer was printed. The OnPrint script runs
		/// after layout and before the style is applied.
		/// </summary>
		private bool RenderSectionElement(Section section)
		{
			RenderedBrick brick = GetSectionLayout(section);
			if (brick == null)
			{
				return false;
			}
			ExecuteOnPrintScript(section);
			section.ApplyStyle((SectionRenderBrick)brick);
			return RenderFlowSection(brick);
		}

		/// <summary>
		/// Unlike GetSectionLayout, layout is computed with the first flag false. The OnPrint
		/// script runs before the suppression checks, so it runs even when the mode then hides the
		/// section; for example, mode NotWithReportHdr together with a printed report header
		/// returns false.
		/// </summary>
		private bool RenderHeaderFooter(Section section, HdrFtrEnum mode, bool withReportHeader, bool withReportFooter)
		{
			section.ComputeLayoutHeight(false, true);
			if (!section.Visible)
			{
				return false;
			}
			ExecuteOnPrintScript(section);
			if (withReportHeader && (mode == HdrFtrEnum.NotWithReportHdr || mode == HdrFtrEnum.NotWithReportHdrFtr))
			{
				return false;
			}
			if (withReportFooter && (mode == HdrFtrEnum.NotWithReportFtr || mode == HdrFtrEnum.NotWithReportHdrFtr))
			{
				return false;
			}
			RenderedBrick brick = section.CreateRenderBrick();
			if (brick == null)
			{
				return false;
			}
			section.ApplyStyle((SectionRenderBrick)brick);
			return RenderFlowSection(brick);
		}

		/// <summary>
		/// Renders one group node recursively: reset the outline label, move to the group's first
		/// record, push a GroupDataScope and a GroupAreaNode, open an outline entry, render the
		/// header, then child groups or detail records, reset running sums, move to the last
		/// record, render the footer, close the outline entry and pop both stacks in reverse order.
		/// isLast is passed on only to the last child node.
		/// </summary>
		private void RenderGroup(IExecutionContext context, GroupCollection groupList, int level, GroupNode node, bool isLast, RecordProgress progress)
		{
			Group group = groupList[level];
			group.ResetOutlineLabel();
			// Positions the data at the group's first record so the header and its scope start on
			// the group's first row.
			progress.Handler.SetBookmark(node.List.GetFirstRecord());
			GroupDataScope groupDataScope = new GroupDataScope(group, group.Name, node, progress.Handler);
			scriptContext.PushDataScope(groupDataScope);
			PushSectionStack(new GroupAreaNode
			{
				Group = group
			});
			// Footer field values are precalculated here, before the header and the group's
			// content are rendered.
			group.SectionFooter.PrecalculateFieldValues();
			// Build can return null; then no outline entry is opened here and none is closed after
			// the footer.
			OutlineInfo outlineInfo = OutlineInfo.Build(group.OutlineLabel, group.Name, group.OutlineParent);
			if (outlineInfo != null)
			{
				formatter.m_e(outlineInfo, null);
			}
			RenderSectionElement(group.SectionHeader);
			// Levels above the last recurse into child nodes, whose List is cast to GroupNodeList;
			// the last level renders detail records.
			if (level < groupList.Count - 1)
			{
				GroupNodeList childNodes = (GroupNodeList)node.List;
				// Every child but the last gets isLast false; the last one is handled after the
				// loop so it inherits this node's isLast.
				for (int i = 0; i < childNodes.Count - 1; i++)
				{
					RenderGroup(context, groupList, level + 1, childNodes[i], false, progress);
				}
				RenderGroup(context, groupList, level + 1, childNodes[childNodes.Count - 1], isLast, progress);
			}
			else
			{
				RenderDetailRecords(context, groupDataScope.DataHandler, progress);
			}
			// Example: level 0 gives 6 and level 2 gives 10. Fields whose section value is at or
			// above that number, plus detail fields, get their running sums reset after this
			// group's content and before its footer is rendered.
			int footerSectionType = level * 2 + 6;
			foreach (FieldBase item in fields)
			{
				if ((int)item.Section >= footerSectionType || item.Section == SectionTypeEnum.Detail)
				{
					item.ResetRunningSum();
				}
			}
			// The footer is rendered with the data positioned on the group's last record.
			groupDataScope.DataHandler.MoveLast();
			RenderSectionElement(group.SectionFooter);
			if (outlineInfo != null)
			{
				formatter.m_f();
			}
			PopSectionStack();
			scriptContext.PopDataScope();
		}

		/// <summary>
		/// Renders the detail section once per record from the first. The loop also continues until
		/// RecordsPerPage details have been rendered, so 2 records with RecordsPerPage 5 render the
		/// detail 5 times, the last 3 after EOF.
		/// </summary>
		private void RenderDetailRecords(IExecutionContext context, DataHandler handler, RecordProgress progress)
		{
			int renderedCount = 0;
			int recordsPerPage = RecordsPerPage;
			Section detail = sections.Detail;
			handler.MoveFirst();
			while (!handler.EOF() || renderedCount < recordsPerPage)
			{
				RenderSectionElement(detail);
				renderedCount++;
				progress.SectionIndex++;
				// SectionIndex counts details across the whole report and SubSectionIndex holds
				// the record count, so progress scales from 0.1 to 0.9; 50 of 100 gives 0.1 + 0.8
				// × 0.5 = 0.5. Past the record count no progress is reported.
				if (progress.SectionIndex <= progress.SubSectionIndex)
				{
					context.LongOperationThrowIfCancelled(0.1 + 0.8 * ((double)progress.SectionIndex / (double)progress.SubSectionIndex));
				}
				handler.MoveNext();
			}
		}

		/// <summary>
		/// Builds the single page of the unpaged output. The first call creates the page, a render
		/// section and a root fragment; later calls reuse the first page, section and fragment.
		/// Afterwards, if pages are being loaded, listeners learn that the page count is 1.
		/// </summary>
		private void BuildRenderPage()
		{
			lock (renderLock)
			{
				PageDescriptor descriptor = currentPageLayout.Columns[0];
				C1Page c1Page;
				RenderSection renderSection;
				RenderSectionFragment val;
				if (renderingPageSet.Pages.Count <= 0)
				{
					c1Page = new C1Page(RenderDocument);
					c1Page.Owner = (IC1PageOwner)this;
					c1Page.PageIndex = 0;
					c1Page.X = 0;
					c1Page.Y = 0;
					c1Page.PageNo = descriptor.PageNo;
					c1Page.PageCount = descriptor.PageCount;
					c1Page.Margins = new Thickness(0.0, 0.0, 0.0, 0.0);
					renderSection = new RenderSection();
					renderingPageSet.Document.Body.Sections.Add(renderSection);
					val = new RenderSectionFragment(renderSection);
					c1Page.Fragments.Add(val);
				}
				else
				{
					c1Page = renderingPageSet.Pages[0];
					renderSection = renderingPageSet.Document.Body.Sections[0];
					val = (RenderSectionFragment)c1Page.Fragments[0];
				}
				// Width is the larger of content width and page width, while height is just the
				// content height; content 5 wide on a page 8.5 wide gives 8.5.
				c1Page.FullWidth = System.Math.Max(pageSizeValue.Width, currentDescriptor.PageWidth);
				c1Page.FullHeight = pageSizeValue.Height;
				val.Bounds = new Rect(0.0, 0.0, c1Page.FullWidth, c1Page.FullHeight);
				foreach (RenderedBrick value in descriptor.Bricks)
				{
					// Only render objects without an Owner are attached: page header and page
					// footer bricks become the default page layouts, others become child objects.
					// Every brick's fragment is added regardless.
					if (((RenderObject)value.RenderObject).Owner == null)
					{
						if (value.k == SectionTypeEnum.PageHeader)
						{
							renderSection.PageLayouts.Default.PageHeader = (RenderObject)value.RenderObject;
						}
						else if (value.k == SectionTypeEnum.PageFooter)
						{
							renderSection.PageLayouts.Default.PageFooter = (RenderObject)value.RenderObject;
						}
						else
						{
							renderSection.ChildObjects.Add((RenderObject)value.RenderObject);
						}
					}
					val.ChildFragments.Add((RenderFragment)value.RenderFragment);
				}
				RenderFragment val2 = backgroundWatermark.CreateRenderFragment(c1Page, "Watermark");
				if (val2 != null)
				{
					renderSection.PageLayouts.Default.Watermark = val2.RenderObject;
				}
				renderingPageSet.Pages.Add(c1Page);
			}
			if (hasPagesLoaded)
			{
				base.PageCount = 1;
				base.FirePageCountChanged();
				OnPagesLoaded(0, 1);
			}
		}

		/// <summary>
		/// Runs the whole unpaged rendering. The finally block runs whether rendering finishes, is
		/// cancelled or throws, including the parameter exception from InitializeRendering, so
		/// scripts are closed, FinalizeRendering runs and per-run fields are cleared.
		/// </summary>
		private void RenderReport(IExecutionContext context)
		{
			try
			{
				// A new list for actions queued during rendering; they run after the page is
				// built.
				postRenderSteps = new List<DeferredAction>();
				InitializeRendering(context);
				pageSizeValue = Utils.ZeroSize;
				currentPageLayout = new PageLayout
				{
					Index = 0
				};
				// One page layout and one descriptor, both set up with InitUnpaged, form the
				// single page the cursor moves on.
				currentPageLayout.InitUnpaged(layout);
				currentDescriptor = new PageDescriptor
				{
					Index = 0,
					PageNo = 1,
					PageCount = currentGroupIndex
				};
				currentDescriptor.InitUnpaged(layout);
				currentPageLayout.Columns.Add(currentDescriptor);
				currentY = currentPageLayout.Top;
				bottomPosition = currentY;
				maxBottom = currentPageLayout.Top;
				currentX = currentDescriptor.MarginLeft;
				currentColumnIndex = 1;
				// The OnPage script runs after the first setup; layout and descriptor are then
				// initialised again from layout and the cursor recomputed from the result.
				ExecuteOnPageScript();
				currentPageLayout.InitUnpaged(layout);
				currentDescriptor.InitUnpaged(layout);
				currentY = currentPageLayout.Top;
				maxBottom = currentPageLayout.Top;
				currentX = currentDescriptor.MarginLeft;
				MoveDataToFirstRecord();
				bool withReportFooter = false;
				// The report header is rendered first; the result tells RenderHeaderFooter whether
				// the report header printed.
				bool withReportHeader = RenderSectionElement(sections.Header);
				context.LongOperationThrowIfCancelled(0.05);
				// The page header follows the report header; withReportFooter is still false here.
				RenderHeaderFooter(sections.PageHeader, layout.PageHeader, withReportHeader, withReportFooter);
				context.LongOperationThrowIfCancelled(0.1);
				// Without a data source the detail section is rendered exactly once and no groups
				// are rendered.
				if (dataHandler == global::EmptyDataHandler.Instance)
				{
					RenderSectionElement(sections.Detail);
				}
				else
				{
					RecordProgress progress = new RecordProgress
					{
						SubSectionIndex = dataHandler.Count,
						Handler = dataHandler
					};
					if (groupNodeList != null)
					{
						// Top-level group nodes are rendered in order, and only the last one gets
						// isLast true.
						for (int i = 0; i < groupNodeList.Count - 1; i++)
						{
							RenderGroup(context, groups, 0, groupNodeList[i], false, progress);
						}
						RenderGroup(context, groups, 0, groupNodeList[groupNodeList.Count - 1], true, progress);
					}
					else
					{
						RenderDetailRecords(context, dataHandler, progress);
					}
				}
				// The report footer is rendered with the data on the last record, followed by the
				// page footer at the end of the single page.
				MoveDataToLastRecord();
				withReportFooter = RenderSectionElement(sections.Footer);
				RenderHeaderFooter(sections.PageFooter, layout.PageFooter, withReportHeader, withReportFooter);
				BuildRenderPage();
				OnEndPage(1);
				// Queued actions run in the order they were added, after the page exists.
				foreach (DeferredAction item in postRenderSteps)
				{
					item.ofz(this);
				}
				RenderDocument.DocumentInfo = reportInfo.ToDocumentInfo();
			}
			finally
			{
				CloseReportScripts();
				FinalizeRendering();
				currentPageLayout = null;
				currentDescriptor = null;
				currentGroupArea = null;
				postRenderSteps = null;
				defaultStyle = null;
				groupFooterStyle = null;
				detailStyle = null;
			}
		}

		/// <summary>
		/// Sums the heights of visible items and returns false as soon as FC.G holds for the
		/// running total against the space left between currentY and Bottom. Hidden items add
		/// nothing, so an empty or all-hidden list returns true.
		/// </summary>
		private bool CanFitDeferredSections(List<DeferredSectionQueue.DeferredSection> items)
		{
			double totalHeight = 0.0;
			double availableHeight = currentPageLayout.Bottom - currentY;
			int i = 0;
			while (i < items.Count)
			{
				DeferredSectionQueue.DeferredSection item = items[i];
				if (!item.Visible)
				{
					i++;
					continue;
				}
				totalHeight += item.Height;
				if (FC.G(totalHeight, availableHeight))
				{
					return false;
				}
				i++;
				// Skips ahead to the next visible item, so the checks below compare the item
				// just added with the following counted item, if there is one.
				for (; i < items.Count && !items[i].Visible; i++)
				{
				}
				// The last counted item fails only when AnySubPrintAtBottom is set without
				// SubPrintAtBottom; an earlier one fails when PrintAtBottom or AnySubPrintAtBottom is
				// set, since more content must still follow it on the same page.
				if (i >= items.Count)
				{
					if (item.AnySubPrintAtBottom && !item.SubPrintAtBottom)
					{
						return false;
					}
				}
				else if (item.PrintAtBottom || item.AnySubPrintAtBottom)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Clears the cached table of every data source, then recurses into the subreport of each
		/// Field or SubreportField, so nested subreports start without cached data too.
		/// </summary>
		private void ResetDataSources()
		{
			foreach (DataSource dataSource in dataSources)
			{
				dataSource.ClearCachedTable();
			}
			foreach (FieldBase current2 in fields)
			{
				Field field = current2 as Field;
				if (field != null && field.Subreport != null)
				{
					field.Subreport.ResetDataSources();
					// A Field with a subreport skips the SubreportField check.
					continue;
				}
				SubreportField subreportField = current2 as SubreportField;
				if (subreportField != null && subreportField.Subreport != null)
				{
					subreportField.Subreport.ResetDataSources();
				}
			}
		}

		/// <summary>
		/// Ends in one of three ways: no data source name gives the empty handler; a name not found
		/// is reported through DoOnError and also gives the empty handler; a failure while opening
		/// or grouping is reported and falls back to the empty handler. In every case
		/// reportDataScope is rebuilt, the data moves to the first record, the report footer's
		/// values are precalculated, and empty data is reported.
		/// </summary>
		private void OpenDataSource(string openArgument)
		{
			if (string.IsNullOrEmpty(dataSourceName))
			{
				activeDataSource = null;
				dataHandler = global::EmptyDataHandler.Instance;
				groupNodeList = null;
				reportDataScope = new ReportDataScope(this);
				scriptContext.SetDataScope(reportDataScope);
				ExecuteOnOpenScript();
			}
			else
			{
				activeDataSource = dataSources.FindByName(dataSourceName);
				if (activeDataSource == null)
				{
					DoOnError(new DataAccessException(string.Format(Strings.DataSourceNotFound, dataSourceName)), true);
					dataHandler = global::EmptyDataHandler.Instance;
					groupNodeList = null;
					reportDataScope = new ReportDataScope(this);
					scriptContext.SetDataScope(reportDataScope);
					ExecuteOnOpenScript();
				}
				else
				{
					try
					{
						activeDataSource.Open(openArgument);
						dataHandler = activeDataSource.DataHandler;
						reportDataScope = new ReportDataScope(this);
						scriptContext.SetDataScope(reportDataScope);
						ExecuteOnOpenScript();
						if (groups.Count > 0)
						{
							try
							{
								// A DataAccessException from grouping passes through unchanged and
								// any other exception is wrapped with the grouping message; both
								// are then caught below and reported as a failure to open.
								groupNodeList = dataHandler.Group(groups.NotifyChanged(), scriptContext);
							}
							catch (DataAccessException)
							{
								throw;
							}
							catch (Exception ex2)
							{
								throw new Exception(string.Format(Strings.DataSourceGroupingError, ex2.Message), ex2);
							}
						}
					}
					catch (Exception ex)
					{
						// This fallback does not run the OnOpen script again.
						DoOnError(new DataAccessException(string.Format(Strings.DataSourceCanNotOpen, dataSourceName, ex.Message), ex), true);
						dataHandler = global::EmptyDataHandler.Instance;
						groupNodeList = null;
						reportDataScope = new ReportDataScope(this);
						scriptContext.SetDataScope(reportDataScope);
					}
				}
			}
			MoveDataToFirstRecord();
			sections.Footer.PrecalculateFieldValues();
			if (dataHandler.Empty)
			{
				NotifyNoReportData();
			}
		}

		/// <summary>
		/// Closes the data source only if one was opened; dataHandler and groupNodeList are cleared
		/// so nothing reads them after rendering.
		/// </summary>
		private void CloseDataSource()
		{
			if (activeDataSource != null)
			{
				activeDataSource.Close();
				activeDataSource = null;
			}
			dataHandler = null;
			groupNodeList = null;
		}

		/// <summary>
		/// currentGroupArea is the top of a stack linked through Next; the new node points to the
		/// previous top.
		/// </summary>
		private void PushSectionStack(GroupAreaNode node)
		{
			node.Next = currentGroupArea;
			currentGroupArea = node;
		}

		/// <summary>
		/// Unlinking the popped node means RegisterRenderedSection stops extending it once its
		/// group ends. The stack must not be empty.
		/// </summary>
		private void PopSectionStack()
		{
			GroupAreaNode next = currentGroupArea.Next;
			currentGroupArea.Next = null;
			currentGroupArea = next;
		}

		/// <summary>
		/// With grouping, the first record comes from the group tree instead of the handler's own
		/// order.
		/// </summary>
		private void MoveDataToFirstRecord()
		{
			if (groupNodeList == null || groupNodeList.Count <= 0)
			{
				dataHandler.MoveFirst();
			}
			else
			{
				dataHandler.SetBookmark(groupNodeList.GetFirstRecord());
			}
		}

		/// <summary>
		/// With grouping, the last record comes from the group tree instead of the handler's own
		/// order.
		/// </summary>
		private void MoveDataToLastRecord()
		{
			if (groupNodeList == null || groupNodeList.Count <= 0)
			{
				dataHandler.MoveLast();
			}
			else
			{
				dataHandler.SetBookmark(groupNodeList.GetLastRecord());
			}
		}

		/// <summary>
		/// Ends the current page, or moves to the next column, and sets up a new page. In column
		/// mode Columns with nextColumn set, it only moves to the next free column, keeping the page
		/// and footers. It throws once MaxPages is reached.
		/// </summary>
		private void StartNewPage(bool nextColumn, RenderedBrick brick)
		{
			int pageIndex;
			int pageNo;
			if (currentPageLayout != null)
			{
				double footerTop;
				// In Columns mode with several columns, bottom sections are rendered first. If the
				// caller asks for the next column and one is left, the cursor moves right, resumes
				// at bottomPosition, repeats headers and returns without ending the page; 3
				// columns in column 2 move to column 3, but in column 3 the page ends.
				if (currentPageLayout.ColumnCount > 1 && columnMode == LayoutMode.Columns)
				{
					RenderBottomSections();
					if (nextColumn && currentColumnIndex < currentPageLayout.ColumnCount)
					{
						currentColumnIndex++;
						currentX += currentPageLayout.ColumnWidth;
						currentY = bottomPosition;
						RenderRepeatingHeaders(false, brick);
						for (int i = 0; i < columnSpecs.Count; i++)
						{
							ColumnSpec spec = columnSpecs[i];
							if (spec.Sizing == ColumnSizing.Expanded)
							{
								// Each Expanded spec sets Bottom from MaxBottom, so with several
								// Expanded specs the last one's width wins.
								currentPageLayout.Bottom = currentPageLayout.MaxBottom - spec.Width;
							}
						}
						BreakMode = true;
						return;
					}
					// In Columns mode the page footer sits below the tallest column; otherwise it
					// sits at the current Y.
					footerTop = maxBottom;
				}
				else
				{
					footerTop = currentY;
				}
				RenderPageFooters(footerTop);
				// The page is added and OnEndPage called before the MaxPages check, so the page
				// that reaches the limit is kept: with MaxPages 3, the third page is added and
				// then the exception is thrown.
				AddPages(currentPageLayout);
				OnEndPage(currentPageLayout.Columns[currentPageLayout.Columns.Count - 1].PageNo);
				if (MaxPages > 0 && renderingPageSet.Pages.Count >= MaxPages)
				{
					throw new MaxPagesExceededException();
				}
				// The next page number follows the last descriptor, so extra horizontal slices
				// created by AdvanceSlice are counted as pages. currentGroupIndex grows by one per
				// page and becomes the new descriptor's PageCount.
				pageIndex = currentPageLayout.Index + 1;
				pageNo = currentPageLayout.Columns[currentPageLayout.Columns.Count - 1].PageNo + 1;
				currentGroupIndex++;
			}
			else
			{
				// First call: page index 0, page number 1, and the counter starts at 1.
				pageIndex = 0;
				pageNo = 1;
				currentGroupIndex = 1;
			}
			currentPageLayout = new PageLayout
			{
				Index = pageIndex
			};
			currentPageLayout.Init(layout);
			currentDescriptor = new PageDescriptor
			{
				Index = 0,
				PageNo = pageNo,
				PageCount = currentGroupIndex
			};
			currentDescriptor.Init(layout);
			currentPageLayout.Columns.Add(currentDescriptor);
			currentY = currentPageLayout.Top;
			bottomPosition = currentY;
			maxBottom = currentPageLayout.Top;
			currentX = currentDescriptor.MarginLeft;
			currentColumnIndex = 1;
			// Same order as in RenderReport: set up, run the OnPage script, then initialise again
			// from layout and recompute the cursor.
			ExecuteOnPageScript();
			currentPageLayout.Init(layout);
			currentDescriptor.Init(layout);
			currentY = currentPageLayout.Top;
			maxBottom = currentPageLayout.Top;
			currentX = currentDescriptor.MarginLeft;
			// The page header is skipped when hasKeepTogether is set; on the last page it prints
			// only for AllPages or NotWithReportHdr.
			if (!hasKeepTogether && (!isLastPage || layout.PageHeader == HdrFtrEnum.AllPages || layout.PageHeader == HdrFtrEnum.NotWithReportHdr))
			{
				sections.PageHeader.ComputeLayoutHeight(false, true);
				if (sections.PageHeader.Visible)
				{
					double pageHeaderHeight = sections.PageHeader.RenderHeight;
					// With horizontal splitting the header spans to the page width minus the right
					// margin; otherwise to the left margin plus ColumnWidth × ColumnCount, so a
					// margin of 1 and 2 columns of 3 give a right edge at 7.
					if (BehaviorOptions.AllowHorizontalSplitting)
					{
						RenderFooterSection(sections.PageHeader, currentDescriptor.MarginLeft, currentPageLayout.MarginTop, currentDescriptor.PageWidth - currentDescriptor.MarginRight, currentPageLayout.MarginTop + pageHeaderHeight);
					}
					else
					{
						RenderFooterSection(sections.PageHeader, currentDescriptor.MarginLeft, currentPageLayout.MarginTop, currentDescriptor.MarginLeft + currentPageLayout.ColumnWidth * currentPageLayout.ColumnCount, currentPageLayout.MarginTop + pageHeaderHeight);
					}
					currentY += pageHeaderHeight;
					bottomPosition = currentY;
					// Raising Top by the header height means later resets to Top start below the
					// header.
					currentPageLayout.Top += pageHeaderHeight;
				}
			}
			RenderRepeatingHeaders(true, brick);
			Section pageFooter = sections.PageFooter;
			Section footer = sections.Footer;
			// The page footer is measured under the report's data scope, and the previous scope is
			// restored afterwards.
			DataScope dataScope = scriptContext.SetDataScope(reportDataScope);
			pageFooter.ComputeLayoutHeight(false, true);
			scriptContext.SetDataScope(dataScope);
			// The page footer height and the repeating report footer height are reserved by
			// lowering the limits MaxBottom and Bottom, so body content stops above them.
			if (pageFooter.Visible && (!hasKeepTogether || layout.PageFooter == HdrFtrEnum.AllPages || layout.PageFooter == HdrFtrEnum.NotWithReportFtr) && (!isLastPage || layout.PageFooter == HdrFtrEnum.AllPages || layout.PageFooter == HdrFtrEnum.NotWithReportHdr))
			{
				// IsLast is set whenever page footer space is reserved.
				currentPageLayout.IsLast = true;
				currentPageLayout.MaxBottom -= pageFooter.RenderHeight;
				currentPageLayout.Bottom -= pageFooter.RenderHeight;
			}
			if (footer != null && footer.Visible && footer.Repeat)
			{
				currentPageLayout.PrintDataRowAtBottom = true;
				currentPageLayout.MaxBottom -= footer.RenderHeight;
				currentPageLayout.Bottom -= footer.RenderHeight;
			}
			// Column sizing Collapsed reserves its height from both limits, while Expanded reserves
			// it only from Bottom.
			foreach (ColumnSpec current in columnSpecs)
			{
				switch (current.Sizing)
				{
				case ColumnSizing.Collapsed:
					currentPageLayout.Bottom -= current.Width;
					currentPageLayout.MaxBottom -= current.Width;
					break;
				case ColumnSizing.Expanded:
					currentPageLayout.Bottom -= current.Width;
					break;
				}
			}
			// BreakMode true marks a page or column with nothing placed yet. RenderSectionLayout
			// does not break again while it is set, SplitAndRenderSection places an unsplittable
			// brick anyway instead of starting another page, and PlaceSectionAt clears it once
			// content moves below currentY.
			BreakMode = true;
		}

		/// <summary>
		/// Moves to the next horizontal slice of the current page. If none exists, a new descriptor
		/// is created with the page number after the last one, the counter is raised, the OnPage
		/// script runs, the descriptor is initialised again, and the page header is rendered across
		/// the slice unless suppressed by the same rules as in StartNewPage.
		/// </summary>
		private void AdvanceSlice()
		{
			if (currentDescriptor.Index < currentPageLayout.Columns.Count - 1)
			{
				currentDescriptor = currentPageLayout.Columns[currentDescriptor.Index + 1];
				return;
			}
			currentGroupIndex++;
			int index = currentDescriptor.Index + 1;
			currentDescriptor = new PageDescriptor();
			currentDescriptor.Init(layout);
			currentDescriptor.Index = index;
			currentDescriptor.PageNo = currentPageLayout.Columns[currentPageLayout.Columns.Count - 1].PageNo + 1;
			currentDescriptor.PageCount = currentGroupIndex;
			currentPageLayout.Columns.Add(currentDescriptor);
			ExecuteOnPageScript();
			currentDescriptor.Init(layout);
			if (hasKeepTogether || (isLastPage && layout.PageHeader != HdrFtrEnum.AllPages && layout.PageHeader != HdrFtrEnum.NotWithReportHdr))
			{
				return;
			}
			sections.PageHeader.ComputeLayoutHeight(false, true);
			if (sections.PageHeader.Visible)
			{
				double pageHeaderHeight = sections.PageHeader.RenderHeight;
				RenderFooterSection(sections.PageHeader, currentDescriptor.MarginLeft, currentPageLayout.MarginTop, currentDescriptor.PageWidth - currentDescriptor.MarginRight, currentPageLayout.MarginTop + pageHeaderHeight);
			}
		}

		/// <summary>
		/// Returns null for a hidden section; otherwise a new brick from the section's computed
		/// layout.
		/// </summary>
		private RenderedBrick GetSectionLayout(Section section)
		{
			section.ComputeLayoutHeight(true, true);
			if (!section.Visible)
			{
				return null;
			}
			return section.CreateRenderBrick();
		}

		/// <summary>
		/// When brick.p_a is set, this is the brick's full height. Otherwise it sums the heights of
		/// brick.l entries up to and including the first marked PrintAtPageBottom; heights 2, 3 and
		/// 4 with the second marked give 5.
		/// </summary>
		private double GetSectionHeight(RenderedBrick brick)
		{
			if (brick.p_a)
			{
				return brick.Height;
			}
			double height = 0.0;
			for (int i = 0; i < brick.l.Count; i++)
			{
				height += brick.l[i].Height;
				if (brick.l[i].PrintAtPageBottom)
				{
					break;
				}
			}
			return height;
		}

		/// <summary>
		/// Stacks entries start to end - 1 of brick.l at full client width, each top at the current
		/// offset. offset is passed by reference so a caller can continue stacking: heights 2 and 3
		/// from offset 0 get tops 0 and 2 and leave offset at 5.
		/// </summary>
		private void LayoutBricks(RenderedBrick brick, int start, int end, ref double offset)
		{
			double clientWidth = brick.ClientWidth;
			for (int i = start; i < end; i++)
			{
				SubSectionBrick subSectionBrick = brick.l[i];
				subSectionBrick.Bounds = new Rect(0.0, offset, clientWidth, subSectionBrick.Height);
				offset += subSectionBrick.Height;
			}
		}

		/// <summary>
		/// Sets the brick's bounds, stacks its entries, adds it to the descriptor and registers it
		/// with the group areas.
		/// </summary>
		private void PlaceSection(RenderedBrick brick, PageDescriptor descriptor, double left, double top, double right, double bottom)
		{
			if (brick.p_a)
			{
				// With brick.p_a the brick is anchored to bottom, its height capped at the space
				// between top and bottom: top 10, bottom 20 and height 4 put it at y 16.
				double height = System.Math.Min(bottom - top, brick.Height);
				brick.Bounds = new Rect(left, bottom - height, right - left, height);
				double offset = 0.0;
				LayoutBricks(brick, 0, brick.l.Count, ref offset);
			}
			else
			{
				double topHeight = 0.0;
				int bottomIndex = 0;
				while (bottomIndex < brick.l.Count && !brick.l[bottomIndex].PrintAtPageBottom)
				{
					topHeight += brick.l[bottomIndex].Height;
					bottomIndex++;
				}
				// Without any entry marked PrintAtPageBottom the brick keeps its own height at
				// top.
				if (bottomIndex >= brick.l.Count)
				{
					brick.Bounds = new Rect(left, top, right - left, brick.Height);
					double offset = 0.0;
					LayoutBricks(brick, 0, brick.l.Count, ref offset);
				}
				else
				{
					// Otherwise the brick fills top to bottom, entries before the first marked one
					// stack from the top, and when FC.L holds for the marked entry's height
					// against the space left, the offset jumps so that entry ends at the client
					// bottom: client height 20 with a marked entry of 3 gives offset 17.
					brick.Bounds = new Rect(left, top, right - left, bottom - top);
					double offset = 0.0;
					LayoutBricks(brick, 0, bottomIndex, ref offset);
					double clientHeight = brick.ClientHeight;
					if (FC.L(brick.l[bottomIndex].Height, clientHeight - offset))
					{
						offset = clientHeight - brick.l[bottomIndex].Height;
					}
					LayoutBricks(brick, bottomIndex, brick.l.Count, ref offset);
				}
			}
			descriptor.Bricks.Add(brick);
			RegisterRenderedSection(brick);
			// Page headers and footers leave the column specs' Visible flags untouched.
			if (brick.k != SectionTypeEnum.PageFooter && brick.k != SectionTypeEnum.PageHeader)
			{
				// After body content is placed, every column spec's Visible flag is cleared.
				foreach (ColumnSpec spec in columnSpecs)
				{
					spec.Visible = false;
				}
			}
		}

		/// <summary>
		/// Places a brick in the next cell of a row that fills across columns, starting a new page
		/// first when FC.G holds for the section height against the space left and the page is not
		/// fresh. The data scope and bookmark are recorded before placing, and after the last
		/// column the cursor moves to a new row below maxBottom.
		/// </summary>
		private void RenderSectionInColumns(RenderedBrick brick)
		{
			if (FC.G(GetSectionHeight(brick), currentPageLayout.Bottom - currentY) && !BreakMode)
			{
				StartNewPage(false, brick);
			}
			ExecuteOnPrintScript(brick.j);
			brick.j.ApplyStyle((SectionRenderBrick)brick);
			pageDataScope = CurrentDataScope;
			bookmarkIndex = dataHandler.GetBookmark();
			PlaceSection(brick, currentPageLayout.Columns[0], currentX, currentY, currentX + currentPageLayout.ColumnWidth, currentPageLayout.Bottom);
			maxBottom = System.Math.Max(maxBottom, brick.Bottom);
			if (currentColumnIndex >= currentPageLayout.ColumnCount)
			{
				currentColumnIndex = 1;
				currentY = maxBottom;
				currentX = currentPageLayout.Columns[0].MarginLeft;
				BreakMode = false;
			}
			else
			{
				currentColumnIndex++;
				currentX += currentPageLayout.ColumnWidth;
			}
		}

		/// <summary>
		/// Normal mode places the brick through RenderBodySection; other modes place it in the
		/// current column. BreakMode is cleared when FC.G holds for the brick's bottom against
		/// currentY, and bottomPosition follows only in Normal mode.
		/// </summary>
		private void PlaceSectionAt(RenderedBrick brick, double top, double bottom)
		{
			if (columnMode == LayoutMode.Normal)
			{
				RenderBodySection(brick, top, bottom);
			}
			else
			{
				PlaceSection(brick, currentPageLayout.Columns[0], currentX, top, currentX + currentPageLayout.ColumnWidth, bottom);
			}
			if (FC.G(brick.Bottom, currentY))
			{
				BreakMode = false;
			}
			currentY = brick.Bottom;
			maxBottom = System.Math.Max(maxBottom, currentY);
			if (columnMode == LayoutMode.Normal)
			{
				bottomPosition = currentY;
			}
		}

		/// <summary>
		/// Places a brick page by page until the rest fits. Each pass first tries explicit breaks
		/// within the space left, in order, then the brick as a whole, then a split at the space
		/// left; each placed piece is followed by a new page and breaks rebuilt from the remaining
		/// brick. isFirstPiece makes the OnPrint script, the style and the recorded scope and
		/// bookmark happen once, before the first piece.
		/// </summary>
		private void SplitAndRenderSection(RenderedBrick brick)
		{
			bool isFirstPiece = true;
			SplitContext splitContext = new SplitContext(this);
			SplitPositionBase splitPositionBase;
			while (true)
			{
				double availableHeight = currentPageLayout.Bottom - currentY;
				if (breaksList.Count > 0 && FC.LEQ(breaksList[0].Position, availableHeight))
				{
					int i = 0;
					splitPositionBase = null;
					for (; i < breaksList.Count && FC.LEQ(breaksList[i].Position, availableHeight); i++)
					{
						// The split is requested at the break position, with the space below it
						// passed as the second value.
						splitPositionBase = brick.VFindSplitPosition(new RequestedSplitPosition(breaksList[i], availableHeight - breaksList[i].Position), splitContext);
						if (splitPositionBase != null)
						{
							break;
						}
					}
					if (splitPositionBase != null)
					{
						if (isFirstPiece)
						{
							ExecuteOnPrintScript(brick.j);
							brick.j.ApplyStyle((SectionRenderBrick)brick);
							isFirstPiece = false;
							pageDataScope = CurrentDataScope;
							bookmarkIndex = dataHandler.GetBookmark();
						}
						RenderedBrick piece = (RenderedBrick)brick.VSplit(splitPositionBase);
						PlaceSectionAt(piece, currentY, currentPageLayout.Bottom);
						// A column break moves to the next column; a page break ends the page.
						StartNewPage(breaksList[i].BreakType == BreakType.Column, brick);
						breaksList.Clear();
						brick.VBuildBreaks(this, breaksList, brick.Height, 0.0, 0.0, brick.Height);
						breaksList.RemoveMinAndMax(brick.Height);
						continue;
					}
					// No break gave a split; if the last break tried sits exactly at the space
					// left, a fresh page takes the whole brick, otherwise a new page is started
					// and the pass repeats.
					if (FC.EQ(breaksList[i - 1].Position, availableHeight))
					{
						if (BreakMode)
						{
							if (isFirstPiece)
							{
								ExecuteOnPrintScript(brick.j);
								brick.j.ApplyStyle((SectionRenderBrick)brick);
								isFirstPiece = false;
								pageDataScope = CurrentDataScope;
								bookmarkIndex = dataHandler.GetBookmark();
							}
							PlaceSectionAt(brick, currentY, currentPageLayout.Bottom);
							return;
						}
						StartNewPage(true, brick);
						continue;
					}
				}
				// When brick.m_b accepts the space left, the whole brick is placed and the method
				// ends.
				if (brick.m_b(availableHeight))
				{
					if (isFirstPiece)
					{
						ExecuteOnPrintScript(brick.j);
						brick.j.ApplyStyle((SectionRenderBrick)brick);
						isFirstPiece = false;
						pageDataScope = CurrentDataScope;
						bookmarkIndex = dataHandler.GetBookmark();
					}
					PlaceSectionAt(brick, currentY, currentPageLayout.Bottom);
					return;
				}
				splitPositionBase = brick.VFindSplitPosition(new RequestedSplitPosition(availableHeight, 0.0), splitContext);
				if (splitPositionBase != null)
				{
					if (isFirstPiece)
					{
						ExecuteOnPrintScript(brick.j);
						brick.j.ApplyStyle((SectionRenderBrick)brick);
						isFirstPiece = false;
						pageDataScope = CurrentDataScope;
						bookmarkIndex = dataHandler.GetBookmark();
					}
					RenderedBrick piece = (RenderedBrick)brick.VSplit(splitPositionBase);
					PlaceSectionAt(piece, currentY, currentPageLayout.Bottom);
					StartNewPage(true, brick);
					breaksList.Clear();
					brick.VBuildBreaks(this, breaksList, brick.Height, 0.0, 0.0, brick.Height);
					breaksList.RemoveMinAndMax(brick.Height);
				}
				else if (splitContext.HasKeepTogether())
				{
					if (BreakMode)
					{
						splitContext.DisableKeepTogether();
					}
					else
					{
						StartNewPage(true, brick);
					}
				}
				else
				{
					if (BreakMode)
					{
						// Nothing can be split and the page is fresh, so the loop ends and the
						// whole brick is placed here anyway.
						break;
					}
					StartNewPage(true, brick);
				}
			}
			if (isFirstPiece)
			{
				ExecuteOnPrintScript(brick.j);
				brick.j.ApplyStyle((SectionRenderBrick)brick);
				isFirstPiece = false;
				pageDataScope = CurrentDataScope;
				bookmarkIndex = dataHandler.GetBookmark();
			}
			PlaceSectionAt(brick, currentY, currentPageLayout.Bottom);
		}

		/// <summary>
		/// Handles explicit breaks around a brick, then places it. A pending breakType left by the
		/// previous section's trailing break forces a new page or column first; a page break is
		/// taken even on a fresh page when the cursor is past column 1.
		/// </summary>
		private bool RenderSectionLayout(RenderedBrick brick)
		{
			formatter.m_g(brick);
			if (currentPageLayout.ColumnCount > 1 && columnMode != brick.m)
			{
				currentY = maxBottom;
				currentX = currentPageLayout.Columns[0].MarginLeft;
				columnMode = brick.m;
				currentColumnIndex = 1;
			}
			Break @break = null;
			Break break2 = null;
			if ((breakType == BreakType.Column && !BreakMode) || (breakType == BreakType.Page && (!BreakMode || currentColumnIndex > 1)))
			{
				StartNewPage(breakType == BreakType.Column, brick);
			}
			breaksList.Clear();
			// A leading break at 0 marked Before and a trailing break at the brick's height not
			// marked Before are taken out of the list. With height 10 and breaks at 0, 4 and 10,
			// the break at 0 is handled now, 4 stays for splitting and 10 becomes breakType for
			// the next section.
			brick.VBuildBreaks(this, breaksList, brick.Height, 0.0, 0.0, brick.Height);
			if (breaksList.Count > 0)
			{
				if (FC.EQ(breaksList[0].Position, 0.0) && breaksList[0].Before)
				{
					@break = breaksList[0];
					breaksList.RemoveAt(0);
				}
				if (breaksList.Count > 0 && FC.EQ(breaksList[breaksList.Count - 1].Position, brick.Height) && !breaksList[breaksList.Count - 1].Before)
				{
					break2 = breaksList[breaksList.Count - 1];
					breaksList.RemoveAt(breaksList.Count - 1);
				}
			}
			if (@break != null && ((@break.BreakType == BreakType.Column && !BreakMode) || (@break.BreakType == BreakType.Page && (!BreakMode || currentColumnIndex > 1))))
			{
				StartNewPage(@break.BreakType == BreakType.Column, brick);
			}
			// PageBreak mode with several columns fills columns across; everything else goes
			// through the splitting path.
			if (columnMode == PageColumnMode.PageBreak && layout.Columns > 1)
			{
				RenderSectionInColumns(brick);
			}
			else
			{
				SplitAndRenderSection(brick);
			}
			if (break2 != null)
			{
				breakType = break2.BreakType;
			}
			else
			{
				breakType = BreakType.None;
			}
			ApplyContainerOffsets(brick);
			return true;
		}

		/// <summary>
		/// Paged entry point, used when deferred sections are replayed; returns false for a hidden
		/// section, otherwise true.
		/// </summary>
		private bool RenderSection(Section section)
		{
			RenderedBrick brick = GetSectionLayout(section);
			if (brick == null)
			{
				return false;
			}
			return RenderSectionLayout(brick);
		}
	}
}
