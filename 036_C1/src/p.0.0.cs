/*
 * Product ties a product folder name to its parsed info, activation store and license file
 * entries. The constructor creates these empty, and the catalog loader fills them. ProductInfo
 * holds the code, name and GUID read from the product's XML.
 */
using System;
using System.IO;
using System.Collections.Generic;

internal sealed class Product
{
    /// <summary>
    /// Uppercased, while FullPath keeps the folder name's original casing.
    /// </summary>
    public string Name
    {
        get
        {
            return this.m_fileName;
        }
    }

    public string FullPath
    {
        get
        {
            return this.m_filePath;
        }
    }

    public ProductInfo Info
    {
        get
        {
            return this.m_productInfo;
        }
        private set
        {
            this.m_productInfo = value;
        }
    }

    public ActivationStore Activations
    {
        get
        {
            return this.m_activations;
        }
        private set
        {
            this.m_activations = value;
        }
    }

    public List<FileEntry> Files
    {
        get
        {
            return this.m_files;
        }
        private set
        {
            this.m_files = value;
        }
    }

    /// <summary>
    /// Gives an empty string, never null, when no name was parsed.
    /// </summary>
    public string DisplayName
    {
        get
        {
            ProductInfo productInfo = this.Info;
            return ((productInfo != null) ? productInfo.Name : null) ?? string.Empty;
        }
    }

    /// <summary>
    /// FullPath is relative and is later combined with a storage root.
    /// </summary>
    public Product(string fileName)
    {
        this.m_fileName = fileName.ToUpperInvariant();
        this.m_filePath = Path.Combine(ProductStorage.Product_Folder, fileName);
        this.Info = new ProductInfo();
        this.Activations = new ActivationStore();
        this.Files = new List<FileEntry>();
    }

    private string m_filePath;
    private string m_fileName;
    private ProductInfo m_productInfo;
    private ActivationStore m_activations;
    private List<FileEntry> m_files;
}

internal class ProductInfo
{
	public Guid Guid
	{
		get
		{
			return this.m_guid;
		}
		set
		{
			this.m_guid = value;
		}
	}

	public string Code
	{
		get
		{
			return this.m_code;
		}
		set
		{
			this.m_code = value;
		}
	}

	public string Name
	{
		get
		{
			return this.m_name;
		}
		set
		{
			this.m_name = value;
		}
	}

	/// <summary>
	/// Stays Guid.Empty until read from the product XML.
	/// </summary>
	private Guid m_guid;
	private string m_code;
	private string m_name;
}
